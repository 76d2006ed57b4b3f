using System;
using System.Runtime.InteropServices;

namespace A
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("79EAC9E5-BAF9-11CE-8C82-00AA004BA90B")]
	public interface KKM
	{
		void I(IntPtr I);

		void I(int I, [MarshalAs(UnmanagedType.LPWStr)] string Z);

		void I(PKM I, int Z, int AB);

		void I(int I, int Z, [MarshalAs(UnmanagedType.LPWStr)] string AB);
	}
}
