namespace Syromex.AppFramework.Services
{
    public enum ProductionCategory
    {
        Ws = 0
    }
}
