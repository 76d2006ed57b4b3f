using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  /// <summary>
  /// Static component slot; it is null until assigned.
  /// </summary>
  internal sealed class ComponentHolder
  {
    internal static BJM Value;
  }
}
