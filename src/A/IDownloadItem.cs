/*
 * Read-only view of one download: source URL, file name and path, start and finish times, size,
 * checksum, progress, speed, version, state and an error message.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  [Guid("AFF35710-5FD3-4B82-93F1-5DFCE62A795A"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IDownloadItem
  {
    [SpecialName]
    string GetUrl();

    [SpecialName]
    string GetFileName();

    [SpecialName]
    string GetFilePath();

    [SpecialName]
    DateTime GetStartTime();

    /// <summary>
    /// Size is a long, so files over 2 GB fit; progress and speed are plain ints.
    /// </summary>
    [SpecialName]
    long GetSize();

    [SpecialName]
    string GetChecksum();

    [SpecialName]
    int GetProgress();

    [SpecialName]
    int GetSpeed();

    [SpecialName]
    string GetErrorMessage();

    [SpecialName]
    DownloadState GetState();

    [SpecialName]
    bool GetIsCompleted();

    [SpecialName]
    string GetVersion();

    /// <summary>
    /// Start and finish are separate DateTime values, so elapsed time is GetFinishTime() minus
    /// GetStartTime().
    /// </summary>
    [SpecialName]
    DateTime GetFinishTime();
  }
}
