namespace Syromex.AppFramework.Services
{
    public interface IProductionEventArgs
    {
        IProduction Production { get; }
    }

    /// <summary>
    /// Handler for IProductionCollection's ProductionAdded and ProductionRemoved events.
    /// </summary>
    public delegate void IProductionEventHandler(object sender, IProductionEventArgs e);
}
