using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace A
{
	[ComImport]
	[Guid("3272895D-8DDD-45AA-9DDE-BB9BE20EB8A1")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface GJM : ICollection
	{
		[IndexerName("I")]
		FJM this[int I]
		{
			get;
		}

		FJM Z(int I);

		void AB(FJM I);
	}
}
