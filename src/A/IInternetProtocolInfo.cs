/*
 * Declares the URL protocol-info interface for parsing, combining, comparing and querying URLs.
 * Every method uses PreserveSig, so each one returns its HRESULT as an int and never throws for a
 * failure code.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport, Guid("79eac9ec-baf9-11ce-8c82-00aa004ba90b")]
  public interface IInternetProtocolInfo
  {
    /// <summary>
    /// result is an output char buffer whose length the marshaler reads from parameter index 4,
    /// resultSize; resultLength is an out count that the callee fills.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I4)]
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int ParseUrl(
      [MarshalAs(UnmanagedType.LPWStr)] string url,
      ParseAction action,
      int flags,
      [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U2, SizeParamIndex = 4), Out] char[] result,
      int resultSize,
      out int resultLength,
      int reserved);

    /// <summary>
    /// Uses the same buffer scheme as ParseUrl: with baseUrl at 0, relativeUrl 1, flags 2 and
    /// result 3, SizeParamIndex 4 points at resultSize.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I4)]
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int CombineUrl(
      [MarshalAs(UnmanagedType.LPWStr)] string baseUrl,
      [MarshalAs(UnmanagedType.LPWStr)] string relativeUrl,
      int flags,
      [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U2, SizeParamIndex = 4), Out] char[] result,
      int resultSize,
      out int resultLength,
      int reserved);

    /// <summary>
    /// CompareUrl has no buffer; its int return alone carries the result code.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I4)]
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int CompareUrl([MarshalAs(UnmanagedType.LPWStr)] string firstUrl, [MarshalAs(UnmanagedType.LPWStr)] string secondUrl, int flags);

    /// <summary>
    /// QueryInfo takes a raw IntPtr buffer instead of a marshaled array, so the caller allocates
    /// it, frees it and reads its bytes according to the QueryOption passed.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I4)]
    [MethodImpl(MethodImplOptions.PreserveSig)]
    int QueryInfo(
      [MarshalAs(UnmanagedType.LPWStr)] string url,
      QueryOption option,
      int flags,
      IntPtr buffer,
      int bufferSize,
      out int bufferLength,
      int reserved);
  }
}
