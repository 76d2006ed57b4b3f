/*
 * Holds one static EventWaitHandle, shared process-wide and null until assigned.
 */
using System.Threading;

namespace A
{
	internal sealed class BOM
	{
		internal static EventWaitHandle I;
	}
}
