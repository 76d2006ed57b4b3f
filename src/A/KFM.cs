/*
 * Declares a dual COM interface of four read-only properties: two strings, an OFM and a GJM
 * collection.
 */
using System;
using System.Runtime.InteropServices;

namespace A
{
	[Guid("7C1C17E1-8095-4541-9B2D-8E2F0860AE53")]
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface KFM
	{
		string I
		{
			get;
		}

		string Z
		{
			get;
		}

		OFM AB
		{
			get;
		}

		GJM BB
		{
			get;
		}
	}
}
