using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Services
{
    public interface IInAppPurchaseLicenseCollection
    {
        int Count { get; }
        IInAppPurchaseLicense this[int index] { get; }
        /// <summary>
        /// null when the member has no licence for the in-app purchase
        /// </summary>
        IInAppPurchaseLicense this[string inAppPurchaseId] { get; }
        IAsyncTask Load(SyncLoadKind kind, object userState = null);
    }
}
