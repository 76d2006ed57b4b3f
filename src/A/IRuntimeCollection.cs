/*
 * The runtimes of a product, found or installed by RuntimeKind, with indexed access.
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
  [Guid("D9C415EC-5FF0-4a99-A17E-E62400BCC8CF"), ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual)]
  public interface IRuntimeCollection : ICollection, BFM
  {
    IRuntime Find(RuntimeKind kind);

    /// <summary>
    /// Install returns an MRL; since RuntimeKind is a flags enum, All (3) means X86 | X64.
    /// </summary>
    MRL Install(RuntimeKind kind);

    [IndexerName("Item")]
    IRuntime this[int index] { get; }
  }
}
