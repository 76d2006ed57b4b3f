/*
 * Defines a public nine-member enumeration with implicit values 0 through 8.
 */
namespace A
{
	public enum CFM
	{
		I,
		Z,
		AB,
		BB,
		CB,
		DB,
		EB,
		FB,
		GB
	}
}
