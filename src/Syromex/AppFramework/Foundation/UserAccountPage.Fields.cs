using Syromex.AppFramework.Services;

namespace Syromex.AppFramework.Foundation
{
    public partial class UserAccountPage
    {
        /// <summary>
        /// Advertising block shown on the account page, with its pictures and links.
        /// </summary>
        private IProductionAdvertising ad;
    }
}
