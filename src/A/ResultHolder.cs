/*
 * Holds one object value, which construction, Reset and Clear all set to SNM.I.
 */
namespace A
{
  internal class ResultHolder
  {
    internal object Value;

    public ResultHolder()
    {
      this.Reset();
    }

    public virtual void Reset()
    {
      this.Value = SNM.I;
    }

    public virtual void Clear()
    {
      this.Value = SNM.I;
    }
  }
}
