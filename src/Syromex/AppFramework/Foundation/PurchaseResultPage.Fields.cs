using Syromex.AppFramework.Services;

namespace Syromex.AppFramework.Foundation
{
    public partial class PurchaseResultPage
    {
        /// <summary>
        /// The order this page reports on, with its payment way and the purchase item it concerns.
        /// </summary>
        private IBuyOrder order;
        private PayWay payWay;
        private IInAppPurchaseOption purchaseOption;
        private IInAppPurchase purchasePoint;
    }
}
