/*
 * Managed view of an IUnknown vtable; the fields follow the native slot order QueryInterface,
 * AddRef, Release, so reordering them would read the wrong function pointers.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  internal struct UnknownVtable
  {
    public UnknownVtable.QueryInterfaceHandler QueryInterface;
    public UnknownVtable.RefCountHandler AddRef;
    public UnknownVtable.RefCountHandler Release;

    /// <summary>
    /// Returns an HRESULT as an int and writes the requested interface pointer to result.
    /// </summary>
    public delegate int QueryInterfaceHandler(IntPtr self, [MarshalAs(UnmanagedType.LPStruct)] Guid interfaceId, out IntPtr result);

    public delegate int RefCountHandler(IntPtr self);
  }
}
