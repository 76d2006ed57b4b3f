/*
 * Indexed collection of IRuntimeVersion items, returned by IRuntime.GetVersions, that adds only
 * the Item indexer to ICollection.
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
  [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("BC93A109-A81D-4c43-938C-EE00FB2167BB"), ComImport]
  public interface IRuntimeVersionCollection : ICollection
  {
    [IndexerName("Item")]
    IRuntimeVersion this[int index] { get; }
  }
}
