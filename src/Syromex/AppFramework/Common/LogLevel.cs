namespace Syromex.AppFramework.Common
{
    public enum LogLevel
    {
        Debug,
        Info,
        Warning,
        Error
    }
}
