using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace A
{
	/// <summary>
	/// Extends IKM, so these four slots come after IKM's six, which COM interop does not lay out
	/// for a derived interface and are therefore redeclared first. I(IntPtr, uint, out uint)
	/// returns an HRESULT rather than throwing.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("79EAC9E4-BAF9-11CE-8C82-00AA004BA90B")]
	public interface IInternetProtocol : IKM
	{
		new void I([MarshalAs(UnmanagedType.LPWStr)] string I, [MarshalAs(UnmanagedType.Interface)] KKM Z, IntPtr AB, OKM BB, IntPtr CB);

		new void I(IntPtr I);

		new void I(int I, int Z);

		new void Z(int I);

		new void Z();

		new void AB();

		[MethodImpl(MethodImplOptions.PreserveSig)]
		int I(IntPtr I, uint Z, out uint AB);

		void I(long I, int Z, out ulong AB);

		void I(int I);

		void I();
	}
}
