/*
 * Holds one process-wide static NEM field, which stays null until some code assigns it.
 */
namespace A
{
	internal sealed class BMM
	{
		internal static NEM I;
	}
}
