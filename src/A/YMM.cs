/*
 * Supplies VFM's runtime type handle through one static method.
 */
using System;

namespace A
{
	internal sealed class YMM
	{
		internal static RuntimeTypeHandle I()
		{
			return typeof(VFM).TypeHandle;
		}
	}
}
