using Syromex.AppFramework.Services;

namespace Syromex.AppFramework.Foundation
{
    public partial class LicenseListItem
    {
        /// <summary>
        /// Both references default to null and can be set only within this class.
        /// </summary>
        private IInAppPurchaseLicense license;
        private IInAppPurchase inAppPurchase;
    }
}
