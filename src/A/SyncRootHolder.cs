/*
 * Static slot holding one plain object; it is null until code assigns it.
 */
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  internal sealed class SyncRootHolder
  {
    internal static object Value;
  }
}
