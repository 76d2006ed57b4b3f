/*
 * Declares a dual COM interface whose only member, GetProduction, takes no arguments and returns
 * an MIM.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace A
{
	[Guid("13764951-A8FD-4AFE-A16C-746733855907")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface IProductionEventArgs
	{
		[SpecialName]
		MIM GetProduction();
	}
}
