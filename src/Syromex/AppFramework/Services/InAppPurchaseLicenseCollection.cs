using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Syromex.AppFramework.Remoting;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// The member's licences, from the server's `member.licenses` reply for its token; a member
    /// who is not signed in has none. LocalOnly keeps what is held. A load that changes them
    /// raises the member's LicenseChanged. Marshalled by reference, with its licences, as product
    /// apps read them (WAF.LicenseInfos).
    /// </summary>
    internal class InAppPurchaseLicenseCollection : RemotingObject, IInAppPurchaseLicenseCollection
    {
        private List<IInAppPurchaseLicense> items = new List<IInAppPurchaseLicense>();
        private string reply = "[]";

        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>
        /// The licences as one load left them (a load replaces the list, it never changes it).
        /// </summary>
        internal List<IInAppPurchaseLicense> Items
        {
            get { return items; }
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
            IAsyncTask task = WasClient.Run(delegate(AsyncTask t, object s)
            {
                if (kind == SyncLoadKind.LocalOnly)
                {
                    return true;
                }
                Member member = (Member)MemberServices.CurrentMember;
                string token = member.Token;
                JArray licenses = new JArray();
                if (member.HasLogon)
                {
                    licenses = (JArray)WasClient.Call("member.licenses", new Dictionary<string, string> { { "token", token } });
                }
                Set(licenses, member, token);
                return true;
            }, userState);
            task.Completed += WAFServices.OnLoadLicenseCompleted;
            return task;
        }

        /// <summary>
        /// Takes the licences of a reply, leaving out those whose purchase the catalogue does not
        /// hold; raises LicenseChanged when the reply differs from the last one. token is the
        /// sign-in the reply was loaded for.
        /// </summary>
        internal void Set(JArray licenses, Member member, string token)
        {
            // A load that was under way when the member signed out, or another member signed in,
            // leaves none.
            if (!member.HasLogon || token != member.Token)
            {
                licenses = new JArray();
            }
            string text = licenses.ToString();
            if (text == reply)
            {
                return;
            }
            List<IInAppPurchaseLicense> list = new List<IInAppPurchaseLicense>();
            foreach (JObject data in licenses)
            {
                IProduction production = ProductionManager.Instance.GetProduction(ProductionCategory.Ws, (string)data["productId"]);
                IInAppPurchase purchase = production != null ? production.InAppPurchases.Find((string)data["purchaseId"]) : null;
                if (purchase != null)
                {
                    list.Add(new InAppPurchaseLicense(purchase, data));
                }
            }
            items = list;
            reply = text;
            member.OnLicenseChanged();
        }
    }

    /// <summary>
    /// A licence of the member, from one entry of the server's licence list. Check works its state
    /// out locally from the expiry date and the remaining number; the numbers are days for a
    /// Period licence, devices for a Devices licence and times for the others.
    /// </summary>
    internal class InAppPurchaseLicense : RemotingObject, IInAppPurchaseLicense
    {
        private readonly JObject data;

        internal InAppPurchaseLicense(IInAppPurchase purchase, JObject data)
        {
            IAPInfo = purchase;
            this.data = data;
        }

        public IInAppPurchase IAPInfo { get; private set; }
        public string ProductionId { get { return (string)data["productId"]; } }
        public LicenseType LicenseType { get { return (LicenseType)Enum.Parse(typeof(LicenseType), (string)data["type"]); } }
        public string LicenseTypeName { get { return (string)data["typeName"]; } }
        public int UsableNumber { get { return (int)data["usableNumber"]; } }
        public int UsedNumber { get { return (int)data["usedNumber"]; } }
        public string[] UsedDevices { get { return Production.Strings(data["usedDevices"]); } }
        public bool AuthDisplay { get { return (bool)data["authDisplay"]; } }

        /// <summary>
        /// DateTime.MaxValue for a licence without an expiry date.
        /// </summary>
        public DateTime ExpireDate
        {
            get { return data["expireDate"].Type == JTokenType.Null ? DateTime.MaxValue : ((DateTime)data["expireDate"]).ToLocalTime(); }
        }

        /// <summary>
        /// Whole days left until the expiry date; 0 without one, or once it has passed.
        /// </summary>
        public int RemainingDays
        {
            get { return ExpireDate == DateTime.MaxValue ? 0 : Math.Max(0, (int)Math.Ceiling((ExpireDate - DateTime.Now).TotalDays)); }
        }

        public int RemainingNumber
        {
            get { return Math.Max(0, UsableNumber - UsedNumber); }
        }

        /// <summary>
        /// Expired once the expiry date has passed; a used-up Devices or Computer licence exceeds
        /// its devices, a used-up Number licence its times; otherwise OK.
        /// </summary>
        public AuthorizationStatus Check(string functionId = null)
        {
            if (ExpireDate <= DateTime.Now)
            {
                return AuthorizationStatus.Expired;
            }
            if (RemainingNumber <= 0 && (LicenseType == LicenseType.Devices || LicenseType == LicenseType.Computer))
            {
                return AuthorizationStatus.ExceedDevices;
            }
            if (RemainingNumber <= 0 && LicenseType == LicenseType.Number)
            {
                return AuthorizationStatus.ExceedTimes;
            }
            return AuthorizationStatus.OK;
        }
    }
}
