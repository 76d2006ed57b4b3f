/*
 * Indexed collection of IGM items that also supports lookup by name or by a string id.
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
  [Guid("2BAA3E38-5C26-4E90-A329-0B950A14FE41"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
  public interface IComponentCollection : ICollection, BFM
  {
    /// <summary>
    /// FindById takes a string here, while IPlanCollection.FindById takes an int.
    /// </summary>
    IGM FindByName(string name);

    IGM FindById(string id);

    [IndexerName("Item")]
    IGM this[int index] { get; }
  }
}
