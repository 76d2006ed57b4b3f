/*
 * Read-only dual COM interface that exposes three strings: name, version and culture.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  /// <summary>
  /// It has no CoClass, so C# cannot create it with new; instances come from other calls.
  /// </summary>
  [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("4633ADC4-CF96-4F85-B10D-C980348A62E1"), ComImport]
  public interface IAppInfo
  {
    string Name { get; }

    string Version { get; }

    string Culture { get; }
  }
}
