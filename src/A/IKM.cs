/*
 * Declares an IUnknown-based interface of six methods; IInternetProtocol redeclares these same six
 * first with new, so any change in order or signature here must be mirrored there.
 */
using System;
using System.Runtime.InteropServices;

namespace A
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("79EAC9E3-BAF9-11CE-8C82-00AA004BA90B")]
	public interface IKM
	{
		void I([MarshalAs(UnmanagedType.LPWStr)] string I, [MarshalAs(UnmanagedType.Interface)] KKM Z, IntPtr AB, OKM BB, IntPtr CB);

		void I(IntPtr I);

		void I(int I, int Z);

		void Z(int I);

		void Z();

		void AB();
	}
}
