using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  /// <summary>
  /// Static slot for options; it is null until assigned.
  /// </summary>
  internal sealed class OptionsHolder
  {
    internal static OHM Value;
  }
}
