/*
 * Defines an internal seven-member enumeration with implicit values 0 through 6.
 */
namespace A
{
	internal enum FLM
	{
		I,
		Z,
		AB,
		BB,
		CB,
		DB,
		EB
	}
}
