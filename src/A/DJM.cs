/*
 * Declares a dual COM interface exposing one parameterless method that is marked SpecialName and
 * returns a string.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace A
{
	[Guid("6F574820-C069-492A-9569-3FBDFA7EEE43")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface DJM
	{
		[SpecialName]
		string I();
	}
}
