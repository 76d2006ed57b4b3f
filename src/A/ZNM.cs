using System;

namespace A
{
	/// <summary>
	/// Returns the type handle of the IProcessLauncher interface.
	/// </summary>
	internal sealed class ZNM
	{
		internal static RuntimeTypeHandle I()
		{
			return typeof(IProcessLauncher).TypeHandle;
		}
	}
}
