/*
 * Managed copy of a WinINet cache entry record; Sequential layout keeps the field order of the
 * native struct, and CharSet.Auto marshals the strings as Unicode on current Windows.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Security.Cryptography;
using Syromex.AppFramework.Services;

namespace A
{
  [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
  public struct InternetCacheEntryInfo
  {
    /// <summary>
    /// Holds the structure's own byte size, for example
    /// Marshal.SizeOf(typeof(InternetCacheEntryInfo)).
    /// </summary>
    public int StructSize;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string SourceUrlName;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string LocalFileName;
    public int CacheEntryType;
    public int UseCount;
    public int HitRate;
    /// <summary>
    /// The 64-bit size is split into two ints, ((long)SizeHigh &lt;&lt; 32) | (uint)SizeLow; for
    /// example, SizeHigh 1 and SizeLow 0 give 4294967296.
    /// </summary>
    public int SizeLow;
    public int SizeHigh;
    public System.Runtime.InteropServices.ComTypes.FILETIME LastModifiedTime;
    public System.Runtime.InteropServices.ComTypes.FILETIME ExpireTime;
    public System.Runtime.InteropServices.ComTypes.FILETIME LastAccessTime;
    public System.Runtime.InteropServices.ComTypes.FILETIME LastSyncTime;
    /// <summary>
    /// HeaderInfo is a raw pointer to HeaderInfoSize bytes and is not marshaled as a string.
    /// </summary>
    public IntPtr HeaderInfo;
    public int HeaderInfoSize;
    [MarshalAs(UnmanagedType.LPTStr)]
    public string FileExtension;
    public int ExemptDelta;
  }
}
