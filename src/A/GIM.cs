/*
 * Declares a dual COM interface extending FFM with two bool-returning OB overloads, a bool NB(),
 * SpecialName getters for a string, DateTime, bools and a string array, and a void NB(string) that
 * shares the name NB and differs only by parameters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace A
{
	[Guid("68A83C21-D330-4FF7-9CB4-1A7B89457B9D")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface GIM : FFM
	{
		bool OB(string I, string Z, string AB, int BB, string CB, string DB);

		bool OB(string I);

		bool NB();

		[SpecialName]
		string PB();

		[SpecialName]
		DateTime QB();

		[SpecialName]
		bool RB();

		[SpecialName]
		string SB();

		[SpecialName]
		void NB(string I);

		[SpecialName]
		string[] CC();

		[SpecialName]
		bool EC();
	}
}
