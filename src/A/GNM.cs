/*
 * Holds one static AKM reference, shared process-wide and null until assigned.
 */
namespace A
{
	internal sealed class GNM
	{
		internal static AKM I;
	}
}
