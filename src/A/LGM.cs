/*
 * Declares a dual COM interface of SpecialName getters returning a GFM, a string, an AFM, a
 * DateTime, four ints, a bool and a string array. It also adds I(string) returning a CFM,
 * I(string, object) returning an MRL, and a void Z(string) alongside the Z() getter.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace A
{
	[Guid("1ad15c28-56e7-44e6-8beb-fc75fd3cfd32")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[ComImport]
	public interface LGM
	{
		[SpecialName]
		GFM I();

		[SpecialName]
		string Z();

		[SpecialName]
		AFM AB();

		[SpecialName]
		DateTime BB();

		[SpecialName]
		int CB();

		[SpecialName]
		int DB();

		[SpecialName]
		int EB();

		[SpecialName]
		int FB();

		[SpecialName]
		bool GB();

		[SpecialName]
		string[] HB();

		CFM I(string I);

		MRL I(string I, object Z);

		[SpecialName]
		string IB();

		[SpecialName]
		void Z(string I);
	}
}
