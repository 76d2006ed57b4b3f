/*
 * Supplies UFM's runtime type handle through one static method.
 */
using System;

namespace A
{
	internal sealed class ZMM
	{
		internal static RuntimeTypeHandle I()
		{
			return typeof(UFM).TypeHandle;
		}
	}
}
