/*
 * Static slot for one HJM instance; it is null until assigned.
 */
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  internal sealed class HookHolder
  {
    internal static HJM Value;
  }
}
