/*
 * Collection of IPlan items with indexed access and lookup by an int id.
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
  [Guid("0D014D5C-72C1-4AE6-B98E-F05FBEA060B6"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IPlanCollection : ICollection, BFM
  {
    /// <summary>
    /// FindById takes an int, the same type that IPlan.GetId returns.
    /// </summary>
    IPlan FindById(int id);

    [IndexerName("Item")]
    IPlan this[int index] { get; }
  }
}
