/*
 * Declares an IUnknown-based interface whose PreserveSig methods return HRESULT codes as ints
 * instead of throwing when a call fails.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace A
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComVisible(false)]
	[Guid("00000001-0000-0000-C000-000000000046")]
	public interface GKM
	{
		/// <summary>
		/// LPStruct marshals the GUID by pointer; a nonzero instance is a raw COM reference the
		/// caller must release.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int CreateInstance([MarshalAs(UnmanagedType.Interface)] object outer, [MarshalAs(UnmanagedType.LPStruct)] Guid iid, out IntPtr instance);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		int LockServer(bool locked);
	}
}
