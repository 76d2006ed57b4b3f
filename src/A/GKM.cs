using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace A
{
	/// <summary>
	/// Standard COM interface with a fixed well-known IID. Both methods use PreserveSig, so they
	/// return HRESULTs instead of throwing, and callers must check for negative results.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComVisible(false)]
	[Guid("00000001-0000-0000-C000-000000000046")]
	public interface GKM
	{
		[MethodImpl(MethodImplOptions.PreserveSig)]
		int I([MarshalAs(UnmanagedType.Interface)] object I, [MarshalAs(UnmanagedType.LPStruct)] Guid Z, out IntPtr AB);

		[MethodImpl(MethodImplOptions.PreserveSig)]
		int I(bool I);
	}
}
