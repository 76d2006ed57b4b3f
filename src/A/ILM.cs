/*
 * Declares a dual COM interface of seven parameterless SpecialName getters, where I, DB and EB
 * return ints and Z through CB return strings, in that slot order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace A
{
	[ComImport]
	[Guid("27225CDA-6B00-4492-9B58-33584C68C92E")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ILM
	{
		[SpecialName]
		int I();

		[SpecialName]
		string Z();

		[SpecialName]
		string AB();

		[SpecialName]
		string BB();

		[SpecialName]
		string CB();

		[SpecialName]
		int DB();

		[SpecialName]
		int EB();
	}
}
