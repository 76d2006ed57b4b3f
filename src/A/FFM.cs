/*
 * Declares a dual COM interface extending GFM with two string properties, one int property, all
 * read-only, plus a method taking a string and an int.
 */
using System;
using System.Runtime.InteropServices;

namespace A
{
	[ComImport]
	[Guid("724C14E3-297A-4F2B-8D15-0E8A0BE4CCA2")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface FFM : GFM
	{
		string BB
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

		int EB(string I, int Z);
	}
}
