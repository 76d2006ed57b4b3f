/*
 * Declares a dual COM collection of ILM items, combining ICollection and BFM with string lookup,
 * an int indexer and a method returning NRL.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace A
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("3E5BB80E-3F65-45BB-9CFF-47FFD502AEC3")]
	public interface JLM : ICollection, BFM
	{
		ILM HB(string I);

		ILM this[int I]
		{
			get;
		}

		NRL FB(string I, object Z);
	}
}
