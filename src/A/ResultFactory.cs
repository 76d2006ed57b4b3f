/*
 * Abstract factory whose subclasses decide how each new ResultHolder is built.
 */
namespace A
{
  internal abstract class ResultFactory
  {
    public abstract ResultHolder Create();
  }
}
