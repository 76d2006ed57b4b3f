/*
 * Defines an internal five-member enumeration with implicit values 0 through 4.
 */
namespace A
{
	internal enum GLM
	{
		I,
		Z,
		AB,
		BB,
		CB
	}
}
