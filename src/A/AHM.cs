/*
 * Defines an internal two-member enumeration starting at 1, so the default value zero matches
 * neither member.
 */
namespace A
{
	internal enum AHM
	{
		I = 1,
		Z = 2
	}
}
