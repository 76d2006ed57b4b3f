/*
 * Defines a COM-visible public enumeration with implicit values 0, 1 and 2.
 */
using System.Runtime.InteropServices;

namespace A
{
	[ComVisible(true)]
	public enum JGM
	{
		I,
		Z,
		AB
	}
}
