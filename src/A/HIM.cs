/*
 * Declares a dual COM interface extending MRL with an AB method mapping any object to an MRL.
 */
using System;
using System.Runtime.InteropServices;

namespace A
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("48CADCAD-84D1-4356-90A0-B883355B86F1")]
	public interface HIM : MRL
	{
		MRL AB(object I);
	}
}
