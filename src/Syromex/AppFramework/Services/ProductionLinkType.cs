namespace Syromex.AppFramework.Services
{
    public enum ProductionLinkType
    {
        Homepage,
        ProductHome,
        Support
    }
}
