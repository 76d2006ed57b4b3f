/*
 * Static byte-array slot shared across the assembly; it reads null until code assigns it.
 */
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  internal sealed class BufferHolder
  {
    internal static byte[] Value;
  }
}
