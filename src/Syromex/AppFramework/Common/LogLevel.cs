namespace Syromex.AppFramework.Common
{
    public enum LogLevel
    {
        /// <summary>
        /// Error is the only member, so it is 0 and also the default.
        /// </summary>
        Error
    }
}
