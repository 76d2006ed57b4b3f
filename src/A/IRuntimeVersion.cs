/*
 * One runtime version with an int id, a name, a version string and a download URL.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  [Guid("45F0835C-8063-43d2-BAD1-8C5419E776AD"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IRuntimeVersion
  {
    [SpecialName]
    int GetId();

    [SpecialName]
    string GetName();

    /// <summary>
    /// The id is an int but the version is a string, so versions compare as text unless they are
    /// parsed.
    /// </summary>
    [SpecialName]
    string GetVersion();

    [SpecialName]
    string GetDownloadUrl();
  }
}
