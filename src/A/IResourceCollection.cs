/*
 * Collection of UIM resources found by name, or by name and culture, with indexed access.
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
  [Guid("9A325916-BECC-4594-81CE-4B3A335A5787"), InterfaceType(ComInterfaceType.InterfaceIsDual), ComImport]
  public interface IResourceCollection : ICollection
  {
    UIM Find(string name);

    /// <summary>
    /// Culture is passed as a string, the same form that IProduct.GetCulture returns.
    /// </summary>
    UIM Find(string name, string culture);

    [IndexerName("Item")]
    UIM this[int index] { get; }
  }
}
