using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  /// <summary>
  /// Static slot for a value store; it is null until assigned.
  /// </summary>
  internal sealed class ValueStoreHolder
  {
    internal static IValueStore Value;
  }
}
