/*
 * Declares a dual COM collection combining ICollection, BFM and ZHM, adding lookup of an MIM by
 * string, a method taking an MIM, and an int indexer whose underlying property IndexerName renames
 * to CB.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace A
{
	[ComImport]
	[Guid("316F1864-332A-42D3-AD6D-074BC01B5A41")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface BIM : ICollection, BFM, ZHM
	{
		MIM IB(string I);

		void FB(MIM I);

		[IndexerName("CB")]
		MIM this[int I]
		{
			get;
		}
	}
}
