using System;

namespace A
{
	/// <summary>
	/// Returns the type handle of EGM, which is the coclass behind FGM.
	/// </summary>
	internal sealed class YNM
	{
		internal static RuntimeTypeHandle I()
		{
			return typeof(EGM).TypeHandle;
		}
	}
}
