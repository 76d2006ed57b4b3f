/*
 * Defines an internal enumeration numbered 1 to 3, so zero, the default value, is unnamed.
 */
namespace A
{
	internal enum BHM
	{
		I = 1,
		Z = 2,
		AB = 3
	}
}
