/*
 * Declares a dual COM interface with one MRL-returning method and two read-only properties, whose
 * vtable slots follow declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace A
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("0DA37AB1-D582-47F1-A18D-35D687EF7520")]
	public interface BFM
	{
		MRL I(EFM I, object Z);

		DFM Z
		{
			get;
		}

		int AB
		{
			get;
		}
	}
}
