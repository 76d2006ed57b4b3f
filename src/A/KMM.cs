/*
 * Holds one static YHM reference, shared process-wide and null until assigned.
 */
namespace A
{
	internal sealed class KMM
	{
		internal static YHM I;
	}
}
