/*
 * Formats each byte with a shared format string and joins the results; an empty array gives an
 * empty string.
 */
using System.Text;

namespace A
{
  public static class HexString
  {
    public static string FromBytes(byte[] bytes)
    {
      StringBuilder stringBuilder = new StringBuilder();
      for (int index = 0; index < bytes.Length; index++)
        stringBuilder.Append(bytes[index].ToString(YLM.I(353)));
      return stringBuilder.ToString();
    }
  }
}
