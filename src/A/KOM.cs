/*
 * Holds one static SecurityIdentifier, shared process-wide and null until assigned.
 */
using System.Security.Principal;

namespace A
{
	internal sealed class KOM
	{
		internal static SecurityIdentifier I;
	}
}
