/*
 * Casts its argument to NEM, throwing InvalidCastException when the object is of another type.
 */
namespace A
{
	internal sealed class ZLM
	{
		internal static NEM I(object I)
		{
			return (NEM)I;
		}
	}
}
