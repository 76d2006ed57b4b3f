/*
 * Declares COM's class factory contract with PreserveSig, so each HRESULT comes back as the int
 * return instead of being raised as an exception.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  [ComImport, Guid("00000001-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(false)]
  internal interface IClassFactory
  {
    /// <summary>
    /// outer carries an aggregating object, or null when there is none; interfaceId is marshaled as
    /// a pointer to a GUID, and instance receives the new object.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I4)]
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int CreateInstance(
      [MarshalAs(UnmanagedType.Interface), In] object outer,
      [MarshalAs(UnmanagedType.LPStruct), In] Guid interfaceId,
      [MarshalAs(UnmanagedType.Interface), Out] out object instance);

    /// <summary>
    /// Passing true raises the server's lock count and false lowers it, under the COM contract.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I4)]
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int LockServer(bool locked);
  }
}
