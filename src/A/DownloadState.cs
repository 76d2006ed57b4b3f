/*
 * Download stages numbered 0 to 4, reported by IDownloadItem.GetState; None is 0 and therefore the
 * default.
 */
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  public enum DownloadState
  {
    None,
    Waiting,
    Downloading,
    Completed,
    Failed,
  }
}
