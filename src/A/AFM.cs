/*
 * Defines a public enumeration of six members, numbered 0 through 5 in declaration order.
 */
namespace A
{
	public enum AFM
	{
		I,
		Z,
		AB,
		BB,
		CB,
		DB
	}
}
