/*
 * Encodes text with the given encoding, hashes it with MD5 and returns the 16-byte digest as text
 * through HexString.
 */
using System.Text;

namespace A
{
  public static class Md5Hash
  {
    public static string ComputeHex(string text, Encoding encoding)
    {
      using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
      {
        byte[] bytes = encoding.GetBytes(text);
        return HexString.FromBytes(md5.ComputeHash(bytes));
      }
    }
  }
}
