/*
 * Declares a dual COM interface of SpecialName methods: six parameterless getters, five returning
 * strings and NB an int, plus a void OB(string) overload placed between QB and RB, so moving it
 * would shift every later slot.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace A
{
	[ComImport]
	[Guid("0374B20B-BA71-49D6-AD66-FA86EF1C83B4")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface HGM
	{
		[SpecialName]
		string OB();

		[SpecialName]
		int NB();

		[SpecialName]
		string PB();

		[SpecialName]
		string QB();

		[SpecialName]
		void OB(string I);

		[SpecialName]
		string RB();

		[SpecialName]
		string SB();
	}
}
