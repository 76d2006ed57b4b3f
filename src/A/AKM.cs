using System;
using System.Runtime.InteropServices;

namespace A
{
	[ComImport]
	[Guid("3F9FD13A-4C89-49FD-843E-BBCEF1CC3BB2")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[CoClass(typeof(BKM))]
	public interface AKM : global::b3
	{
		MRL I(MIM I, string Z, string AB, string BB, string CB, object DB);

		MRL I(MIM I, string Z, string AB, string BB, int CB, object DB);
	}
}
