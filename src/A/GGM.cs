/*
 * Declares a dual COM interface whose only member, the SpecialName method OB, takes nothing and
 * returns a string.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace A
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("2E44344E-4D48-4FCF-A825-FFD8759B289F")]
	public interface GGM
	{
		[SpecialName]
		string OB();
	}
}
