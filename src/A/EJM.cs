/*
 * Declares a dual COM read-only collection of DJM items, adding to ICollection an int indexer that
 * IndexerName exposes as I.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace A
{
	[ComImport]
	[Guid("5353E0D7-0725-4A9B-BEF6-CE09C72D6780")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface EJM : ICollection
	{
		[IndexerName("I")]
		DJM this[int I]
		{
			get;
		}
	}
}
