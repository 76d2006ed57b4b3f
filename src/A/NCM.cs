namespace A
{
	/// <summary>
	/// Event handler taking the sender and an EIM argument.
	/// </summary>
	public delegate void DIM(object A_0, EIM A_1);
}
