namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// Key passed to IProductionAdvertisingCollection.Find to pick an advertising block.
    /// </summary>
    public enum AdvertisingLocation
    {
        Footer
    }
}
