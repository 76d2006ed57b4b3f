namespace Syromex.AppFramework.Services
{
    public enum LicenseUnit
    {
        Day,
        Device,
        Computer,
        Month,
        Time,
        Quarter,
        Week,
        Year
    }
}
