using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace A
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("9DAD180B-E9EF-47FE-B214-49BDA3756B50")]
	public interface JIM
	{
		[SpecialName]
		string I();

		[SpecialName]
		void I(string I);

		[SpecialName]
		string Z();

		[SpecialName]
		void Z(string I);

		[SpecialName]
		string AB();

		[SpecialName]
		void AB(string I);

		[SpecialName]
		bool BB();

		[SpecialName]
		void I(bool I);

		[SpecialName]
		bool CB();

		[SpecialName]
		void Z(bool I);
	}
}
