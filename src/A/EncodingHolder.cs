/*
 * Static slot for one text Encoding, shared in the assembly and null until assigned.
 */
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Text;
using Syromex.AppFramework.Services;

namespace A
{
  internal sealed class EncodingHolder
  {
    internal static Encoding Value;
  }
}
