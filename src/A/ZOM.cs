namespace A
{
	/// <summary>
	/// Soft cast. It returns null both for null input and for any object that is not a BJM.
	/// </summary>
	internal sealed class ZOM
	{
		internal static BJM I(object I)
		{
			return I as BJM;
		}
	}
}
