namespace A
{
	/// <summary>
	/// Two values. BFM.I takes one of these.
	/// </summary>
	public enum EFM
	{
		I,
		Z
	}
}
