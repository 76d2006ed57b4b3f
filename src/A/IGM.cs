/*
 * Declares a dual COM interface combining GFM and HGM, adding SpecialName getters and two OB
 * overloads that return MRL, one taking a single OGM with an int, the other an SGM array and an
 * int array, beside HGM's own OB members.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace A
{
	[ComImport]
	[Guid("377E2A74-421F-4A5F-9B39-9CD082ABCFD1")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IGM : GFM, HGM
	{
		[SpecialName]
		MIM TB();

		[SpecialName]
		VGM UB();

		[SpecialName]
		WGM VB();

		[SpecialName]
		string[] WB();

		[SpecialName]
		bool XB();

		[SpecialName]
		bool YB();

		[SpecialName]
		int ZB();

		MRL OB(OGM I, string Z, int AB, JGM BB, object CB);

		MRL OB(SGM[] I, string Z, int[] AB, JGM BB, object CB);
	}
}
