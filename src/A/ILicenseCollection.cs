/*
 * Collection of LGM licenses with indexed access and lookup by name; both IProduct and IMember
 * return this type.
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
  [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("7AADFBE6-98F0-4461-8603-3C7F78DC9FCD"), ComImport]
  public interface ILicenseCollection : ICollection, BFM
  {
    LGM Find(string name);

    [IndexerName("Item")]
    LGM this[int index] { get; }
  }
}
