using Syromex.AppFramework.Services;

namespace Syromex.AppFramework.Foundation
{
    public partial class InstallAppsPage
    {
        /// <summary>
        /// Stays null until assigned, so members must not read it before then.
        /// </summary>
        private IProduction production;
    }
}
