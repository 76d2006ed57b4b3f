using System;
using System.Collections.Generic;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// A member's licences. Only the local state can be read for now; loading from the member
    /// server completes Failed.
    /// </summary>
    internal class InAppPurchaseLicenseCollection : IInAppPurchaseLicenseCollection
    {
        private readonly List<IInAppPurchaseLicense> items = new List<IInAppPurchaseLicense>();
        public int Count
        {
            get { return items.Count; }
        }

        public IInAppPurchaseLicense this[int index]
        {
            get { return items[index]; }
        }

        public IInAppPurchaseLicense this[string inAppPurchaseId]
        {
            get
            {
                foreach (IInAppPurchaseLicense license in items)
                {
                    IInAppPurchase iap = license.IAPInfo;
                    if (iap != null && string.Equals(iap.Id, inAppPurchaseId, StringComparison.OrdinalIgnoreCase))
                    {
                        return license;
                    }
                }
                return null;
            }
        }

        public IAsyncTask Load(SyncLoadKind kind, object userState = null)
        {
            return ServerTasks.Load(kind, ServerTasks.MemberServerMissing, userState);
        }
    }
}
