namespace A
{
	/// <summary>
	/// Soft cast. It returns null both for null input and for any object that is not a QueueNode.
	/// </summary>
	internal sealed class QueueNodeCast
	{
		internal static QueueNode From(object value)
		{
			return value as QueueNode;
		}
	}
}
