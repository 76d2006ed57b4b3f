/*
 * Collection of IDownloadItem entries that IAppHost.GetDownloads returns; on top of ICollection it
 * adds indexed access and Clear.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  [InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport, Guid("33508211-47AE-41EC-BA23-1B4DD14A2327")]
  public interface IDownloadCollection : ICollection
  {
    void Clear();

    /// <summary>
    /// Under the ICollection contract, valid indexes run from 0 to Count - 1.
    /// </summary>
    [IndexerName("Item")]
    IDownloadItem this[int index] { get; }
  }
}
