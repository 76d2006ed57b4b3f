using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace A
{
	/// <summary>
	/// Single int getter.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("5AE4F2E2-B092-4A1A-99A1-67B2976A9DE1")]
	public interface IIM
	{
		[SpecialName]
		int I();
	}
}
