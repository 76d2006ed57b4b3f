using System;

namespace A
{
	/// <summary>
	/// Returns the type handle of the FGM interface.
	/// </summary>
	internal sealed class ZNM
	{
		internal static RuntimeTypeHandle I()
		{
			return typeof(FGM).TypeHandle;
		}
	}
}
