/*
 * Defines a public five-member enumeration with implicit values 0 through 4.
 */
namespace A
{
	public enum DFM
	{
		I,
		Z,
		AB,
		BB,
		CB
	}
}
