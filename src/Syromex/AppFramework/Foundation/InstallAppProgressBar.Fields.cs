using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Foundation
{
    public partial class InstallAppProgressBar
    {
        /// <summary>
        /// Holds the task, and stays null until it is assigned; being private, only this class sets
        /// it.
        /// </summary>
        private IAsyncTask task;
    }
}
