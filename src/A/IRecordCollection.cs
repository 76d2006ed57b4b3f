/*
 * Read-only indexed collection of LFM items that adds only the Item indexer to ICollection.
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
  [Guid("28C7A094-6944-4E38-8A4D-E7687EF337A1"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
  public interface IRecordCollection : ICollection
  {
    [IndexerName("Item")]
    LFM this[int index] { get; }
  }
}
