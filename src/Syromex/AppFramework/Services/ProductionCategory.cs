namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// Ws is 0: ProductionManagerImp.GetProduction is also called with a literal 0.
    /// </summary>
    public enum ProductionCategory
    {
        Ws = 0
    }
}
