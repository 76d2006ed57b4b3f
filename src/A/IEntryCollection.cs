/*
 * Read-only indexed collection of KFM values that adds only the Item indexer to ICollection.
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
  [Guid("7351697B-C765-42A6-8377-72B855C4C6FB"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
  public interface IEntryCollection : ICollection
  {
    [IndexerName("Item")]
    KFM this[int index] { get; }
  }
}
