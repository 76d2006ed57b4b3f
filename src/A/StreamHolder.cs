/*
 * Static slot for one MemoryStream, shared in the assembly and null until assigned.
 */
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.IO;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  internal sealed class StreamHolder
  {
    internal static MemoryStream Value;
  }
}
