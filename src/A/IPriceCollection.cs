/*
 * List of IPrice entries that can be searched by currency, with one overload that also takes a
 * quantity.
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
  [Guid("E1C4ABF9-39F2-466A-A066-A6EF2D085FAB"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IPriceCollection : ICollection
  {
    /// <summary>
    /// The two Find overloads differ only by the int quantity argument, and both return an IPrice
    /// just as the indexer does.
    /// </summary>
    IPrice Find(string currency, int quantity);

    IPrice Find(string currency);

    [IndexerName("Item")]
    IPrice this[int index] { get; }
  }
}
