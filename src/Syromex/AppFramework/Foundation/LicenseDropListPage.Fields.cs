using Syromex.AppFramework.Services;

namespace Syromex.AppFramework.Foundation
{
    public partial class LicenseDropListPage
    {
        /// <summary>
        /// Stays null until assigned; being private, only this class can set it.
        /// </summary>
        private IProduction production;
    }
}
