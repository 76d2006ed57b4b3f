using System;

namespace A
{
	/// <summary>
	/// Returns the type handle of ProcessLauncher, which is the coclass behind IProcessLauncher.
	/// </summary>
	internal sealed class YNM
	{
		internal static RuntimeTypeHandle I()
		{
			return typeof(ProcessLauncher).TypeHandle;
		}
	}
}
