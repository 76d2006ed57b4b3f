/*
 * Declares a dual COM interface with one method that maps any object argument to an MRL.
 */
using System;
using System.Runtime.InteropServices;

namespace A
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("605F8961-C976-459F-B3B3-AA4E60CEF071")]
	public interface EHM
	{
		MRL FB(object I);
	}
}
