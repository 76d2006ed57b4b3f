/*
 * Declares a dual COM interface of four parameterless SpecialName methods, three returning strings
 * and Z an int, laid out in vtable order I, Z, AB, BB.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace A
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("4E618719-D002-48DE-84A7-3D9DCC98ECF8")]
	public interface FJM
	{
		[SpecialName]
		string I();

		[SpecialName]
		int Z();

		[SpecialName]
		string AB();

		[SpecialName]
		string BB();
	}
}
