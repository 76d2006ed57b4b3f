/*
 * Declares a dual COM interface with one method NB taking a bool and any object and returning an
 * HIM.
 */
using System;
using System.Runtime.InteropServices;

namespace A
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("C3C84844-05F2-495A-947F-9CC2B30A551A")]
	public interface JFM
	{
		HIM NB(bool I, object Z);
	}
}
