using Syromex.AppFramework.Services;

namespace Syromex.AppFramework.Foundation
{
    public partial class ValidItemControl
    {
        /// <summary>
        /// The license this item shows, and the in-app purchase it belongs to.
        /// </summary>
        private IInAppPurchaseLicense license;
        private IInAppPurchase purchase;
    }
}
