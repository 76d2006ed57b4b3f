using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  /// <summary>
  /// Static slot for a pool node; it is null until assigned.
  /// </summary>
  internal sealed class PoolNodeHolder
  {
    internal static PoolNode Value;
  }
}
