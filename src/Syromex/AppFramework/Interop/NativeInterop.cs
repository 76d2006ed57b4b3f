/*
 * Lays out native structures and COM plumbing for low-level interop: a WinINet cache entry record,
 * the IClassFactory interface, and an IUnknown vtable view with a header struct for reading a raw
 * COM object's vtable pointer. Field order here is the binary layout and must not change.
 */
using System;
using System.Runtime.InteropServices;
using ComTypes = System.Runtime.InteropServices.ComTypes;

namespace Syromex.AppFramework.Interop
{
    /// <summary>
    /// CharSet.Auto makes each LPTStr field marshal as a Unicode string on current Windows; the
    /// 64-bit size is ((long)dwSizeHigh &lt;&lt; 32) | (uint)dwSizeLow, so high 1 and low 0 give
    /// 4294967296.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct INTERNET_CACHE_ENTRY_INFO
    {
        public int dwStructSize;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpszSourceUrlName;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpszLocalFileName;
        public int CacheEntryType;
        public int dwUseCount;
        public int dwHitRate;
        public int dwSizeLow;
        public int dwSizeHigh;
        public ComTypes.FILETIME LastModifiedTime;
        public ComTypes.FILETIME ExpireTime;
        public ComTypes.FILETIME LastAccessTime;
        public ComTypes.FILETIME LastSyncTime;
        public IntPtr lpHeaderInfo;
        public int dwHeaderInfoSize;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string lpszFileExtension;
        public int dwExemptDelta;
    }

    /// <summary>
    /// The GUID is the standard IID of IClassFactory; PreserveSig makes both methods return the
    /// HRESULT as an int instead of throwing, so callers must check for negative values.
    /// </summary>
    [ComImport]
    [Guid("00000001-0000-0000-C000-000000000046")]
    [ComVisible(false)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IClassFactory
    {
        [PreserveSig]
        int CreateInstance([MarshalAs(UnmanagedType.Interface)] object outer, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.Interface)] out object instance);
        [PreserveSig]
        int LockServer(bool lockServer);
    }

    /// <summary>
    /// The three delegates follow IUnknown's vtable order, QueryInterface, AddRef, Release, and
    /// each takes the interface pointer as its first argument.
    /// </summary>
    internal struct IUnknownVtbl
    {
        public IUnknownVtbl.QueryInterfaceHandler QueryInterface;
        public IUnknownVtbl.RefCountHandler AddRef;
        public IUnknownVtbl.RefCountHandler Release;

        public delegate int QueryInterfaceHandler(IntPtr pUnk, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, out IntPtr ppv);
        public delegate int RefCountHandler(IntPtr pUnk);
    }

    /// <summary>
    /// A COM object's memory begins with a pointer to its vtable, which this single field reads.
    /// </summary>
    internal struct ComObjectHeader
    {
        public IntPtr Vtbl;
    }
}
