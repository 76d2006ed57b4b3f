/*
 * Declares a COM-visible, IUnknown-based interface with one method that takes a GUID by reference,
 * marshaled in only, and returns a native pointer through an out parameter.
 */
using System;
using System.Runtime.InteropServices;

namespace A
{
	[Guid("CD6B9FE1-D281-41CE-B54E-47811E4F78B9")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComVisible(true)]
	public interface ALM
	{
		global::f0 I([In] ref Guid I, out IntPtr Z);
	}
}
