using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace A
{
	/// <summary>
	/// Getter and setter pairs are interleaved here. Each SpecialName entry is its own slot, so
	/// adding a setter elsewhere would shift every later member.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("5CCC6E79-1BAD-46FF-8F6F-F63BB9317B61")]
	public interface KGM
	{
		[SpecialName]
		string I();

		[SpecialName]
		int Z();

		/// <summary>
		/// Ordinary method placed between accessors. Its position is part of the binary contract.
		/// </summary>
		MRL I(object I);

		[SpecialName]
		string AB();

		[SpecialName]
		string BB();

		[SpecialName]
		string CB();

		[SpecialName]
		string DB();

		[SpecialName]
		string EB();

		[SpecialName]
		void I(string I);

		[SpecialName]
		string FB();

		[SpecialName]
		void Z(string I);

		[SpecialName]
		string GB();

		[SpecialName]
		void AB(string I);

		[SpecialName]
		string HB();

		[SpecialName]
		void BB(string I);

		[SpecialName]
		string IB();

		[SpecialName]
		void CB(string I);

		[SpecialName]
		string JB();

		[SpecialName]
		void DB(string I);

		/// <summary>
		/// The array crosses COM as a SAFEARRAY, so the caller receives a copy.
		/// </summary>
		[SpecialName]
		ZGM[] KB();

		[SpecialName]
		void I(ZGM[] I);
	}
}
