/*
 * Defines an internal three-member enumeration with implicit values 0, 1 and 2.
 */
namespace A
{
	internal enum DLM
	{
		I,
		Z,
		AB
	}
}
