namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// How IProduction.Execute waits for the started process.
    /// </summary>
    public enum ExecuteWait
    {
        /// <summary>
        /// Waits until the process is ready for input.
        /// </summary>
        None,

        /// <summary>
        /// Returns as soon as the process is started.
        /// </summary>
        NoWait
    }
}
