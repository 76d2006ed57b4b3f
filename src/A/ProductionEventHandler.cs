namespace A
{
	/// <summary>
	/// Event handler taking the sender and an IProductionEventArgs argument.
	/// </summary>
	public delegate void ProductionEventHandler(object A_0, IProductionEventArgs A_1);
}
