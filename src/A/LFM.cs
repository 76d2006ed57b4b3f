/*
 * Declares a dual COM interface of fourteen read-only properties: six strings, a DateTime, a long,
 * two ints, an MFM, two bools and a string array. Because every property is getter-only, COM
 * callers cannot change any of these values through this interface.
 */
using System;
using System.Runtime.InteropServices;

namespace A
{
	[Guid("0de083df-62cd-496f-8945-c895cc8e2682")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface LFM
	{
		string I
		{
			get;
		}

		string Z
		{
			get;
		}

		DateTime AB
		{
			get;
		}

		long BB
		{
			get;
		}

		string CB
		{
			get;
		}

		int DB
		{
			get;
		}

		int EB
		{
			get;
		}

		string FB
		{
			get;
		}

		MFM GB
		{
			get;
		}

		string HB
		{
			get;
		}

		bool IB
		{
			get;
		}

		string[] JB
		{
			get;
		}

		bool KB
		{
			get;
		}

		string LB
		{
			get;
		}
	}
}
