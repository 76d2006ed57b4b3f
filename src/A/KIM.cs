/*
 * Declares a dual COM interface with string getters PB and QB, a void OB(string), four more OB
 * overloads (one taking a native-width pointer and FVL and returning MRL, three returning bool),
 * and bool members RB and SB.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace A
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("301CCCAC-7B0D-4258-82AD-702BF30D1693")]
	public interface KIM
	{
		[SpecialName]
		string PB();

		[SpecialName]
		string QB();

		[SpecialName]
		void OB(string I);

		MRL OB([MarshalAs(UnmanagedType.SysInt)] IntPtr I, FVL Z);

		bool OB(int I, string Z);

		bool OB(int I);

		bool OB(string I, string Z, string AB, int BB, string CB, string DB);

		bool RB();

		[SpecialName]
		bool SB();
	}
}
