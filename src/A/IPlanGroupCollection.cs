/*
 * Collection of IPlanGroup items with indexed access and lookup by name.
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
  [Guid("853A864A-7C42-4B11-95E4-7760D90D70B3"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IPlanGroupCollection : ICollection, BFM
  {
    /// <summary>
    /// Find and the indexer both return IPlanGroup; the index range follows ICollection.Count.
    /// </summary>
    IPlanGroup Find(string name);

    [IndexerName("Item")]
    IPlanGroup this[int index] { get; }
  }
}
