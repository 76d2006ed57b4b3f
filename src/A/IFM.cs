/*
 * Declares a dual COM interface extending JFM with read-only properties of several types, among
 * which IB alone also has a setter.
 */
using System;
using System.Runtime.InteropServices;

namespace A
{
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("2BF513E4-DCA4-4EEF-8451-3B1FA3EBF9FE")]
	public interface IFM : JFM
	{
		NFM FB
		{
			get;
		}

		bool GB
		{
			get;
		}

		string HB
		{
			get;
		}

		bool IB
		{
			get;
			set;
		}

		string JB
		{
			get;
		}

		long KB
		{
			get;
		}

		DateTime LB
		{
			get;
		}

		string MB
		{
			get;
		}
	}
}
