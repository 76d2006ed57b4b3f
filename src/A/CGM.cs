/*
 * Defines a value type laid out as two bytes, a short and four native-sized pointers.
 */
using System;

namespace A
{
	public struct CGM
	{
		public byte I;

		public byte Z;

		public short dt;

		public IntPtr du;

		public IntPtr dv;

		public IntPtr AB;

		public IntPtr BB;
	}
}
