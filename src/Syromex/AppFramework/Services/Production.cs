using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Syromex.AppFramework.Foundation;
using Syromex.AppFramework.Remoting;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// A product of the catalogue, read from its entry in the store server's `store.products`
    /// reply; a reload replaces the entry in place.
    /// </summary>
    internal class Production : IProduction
    {
        private JObject data;
        private InAppPurchaseCollection inAppPurchases;
        private ProductionAdvertisingCollection advertisings;
        private ProductRecommendCollection recommends;
        private readonly ProductLicenseCollection licenses;
        private string programPath;
        private DateTime installDate;
        private bool installed;

        internal Production(JObject data)
        {
            licenses = new ProductLicenseCollection(this);
            Data = data;
            ReadInstallState();
        }

        internal JObject Data
        {
            set
            {
                data = value;
                inAppPurchases = new InAppPurchaseCollection(this, (JArray)value["purchases"]);
                advertisings = new ProductionAdvertisingCollection((JArray)value["ads"]);
                recommends = new ProductRecommendCollection((JArray)value["recommends"]);
            }
        }

        public string Id { get { return (string)data["id"]; } }
        public string PID { get { return (string)data["pid"]; } }
        public string Name { get { return (string)data["name"]; } }
        public string Description { get { return (string)data["description"]; } }
        public string PictureUrl { get { return (string)data["pictureUrl"]; } }
        public string Language { get { return (string)data["language"]; } }
        public string LogPaths { get { return (string)data["logPaths"]; } }
        public string Sku { get { return (string)data["sku"]; } }
        public bool IsCustomized { get { return (bool)data["customized"]; } }
        public string[] MutexProductions { get { return Strings(data["mutexProducts"]); } }

        /// <summary>
        /// The catalogue's URL of the product's installer.
        /// </summary>
        internal string InstallerUrl { get { return (string)data["installerUrl"]; } }

        /// <summary>
        /// As last read (see Refresh): the program recorded by the installer is there.
        /// </summary>
        public bool IsInstalled
        {
            get { return installed; }
        }

        public DateTime InstallDate
        {
            get { return installDate; }
        }

        public IInAppPurchaseCollection InAppPurchases { get { return inAppPurchases; } }
        public IInAppPurchaseLicenseCollection Licenses { get { return licenses; } }
        public IProductionAdvertisingCollection Advertisings { get { return advertisings; } }
        public IProductRecommendCollection Recommends { get { return recommends; } }

        /// <summary>
        /// Asks the server for a version newer than the installed one (the "Version" value the
        /// product's installer writes under HKLM\Software\Syromex&lt;PID&gt;); Result is the newer
        /// version, or null when there is none. The product's connected apps hear of a newer
        /// version (Updating); one that cancels stops the update, and Result is null.
        /// </summary>
        public IAsyncTask CheckUpdate(CheckUpdateRange range, object userState)
        {
            string installed = string.Empty;
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\Syromex" + PID, false))
            {
                if (key != null)
                {
                    installed = key.GetValue("Version") as string ?? string.Empty;
                }
            }
            Dictionary<string, string> parameters = new Dictionary<string, string> { { "id", Id }, { "version", installed } };
            return WasClient.Start("store.update", parameters, delegate(JToken version)
            {
                string newer = (string)version;
                RemotingCancelEventArgs updating = new RemotingCancelEventArgs();
                if (newer != null)
                {
                    WAFServices.CallEventHelpers(Id, delegate(WAF.RemotingEventHelper helper) { helper.OnUpdating(null, updating); });
                }
                return updating.Cancel ? null : newer;
            }, userState);
        }

        public IAsyncTask Download(bool silent, object userState)
        {
            InstallerDownloadTask task = new InstallerDownloadTask(this, silent, userState);
            task.Start();
            return task;
        }

        /// <summary>
        /// Starts the installed product's program; a product that is not installed starts nothing.
        /// A product whose app is connected is running: its app is told (Execute) instead.
        /// </summary>
        public void Execute(IntPtr hwnd, ExecuteWait wait = ExecuteWait.None)
        {
            if (WAFServices.CallEventHelpers(Id, delegate(WAF.RemotingEventHelper helper) { helper.OnExecute(null, EventArgs.Empty); }))
            {
                return;
            }
            if (!installed)
            {
                return;
            }
            using (Process process = Start(programPath, string.Empty))
            {
                if (wait == ExecuteWait.None)
                {
                    process.WaitForInputIdle();
                }
            }
        }

        /// <summary>
        /// Starts a program; under Mono a managed .exe starts with "mono".
        /// </summary>
        internal static Process Start(string fileName, string arguments)
        {
            ProcessStartInfo info = Type.GetType("Mono.Runtime") != null ? new ProcessStartInfo("mono", "\"" + fileName + "\" " + arguments) : new ProcessStartInfo(fileName, arguments);
            info.UseShellExecute = false;
            return Process.Start(info);
        }

        /// <summary>
        /// Empty when the catalogue has no link of the type.
        /// </summary>
        public string GetLink(ProductionLinkType type)
        {
            return (string)data["links"][type.ToString()] ?? string.Empty;
        }

        /// <summary>
        /// The product's connected apps are asked to show the feature themselves (FeatureShowing);
        /// unless one cancels, the purchase dialog opens on the feature's page.
        /// </summary>
        public void OnFeatureShowing(IntPtr hwnd, string functionId)
        {
            RemotingCancelEventArgs showing = new RemotingCancelEventArgs();
            WAFServices.CallEventHelpers(Id, delegate(WAF.RemotingEventHelper helper) { helper.OnFeatureShowing(hwnd, functionId, showing); });
            if (!showing.Cancel)
            {
                using (PurchaseForm form = new PurchaseForm(this, functionId, false, false, null, PurchaseFormPage.FeaturePage))
                {
                    form.owner = new Win32Window(hwnd);
                    form.ShowDialog(form.owner);
                }
            }
        }

        /// <summary>
        /// Rereads the install state; raises Install or Remove when it changed.
        /// </summary>
        public void Refresh()
        {
            bool wasInstalled = installed;
            ReadInstallState();
            EventHandler handler = installed ? Install : Remove;
            if (installed != wasInstalled && handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The install state the product's installer records under HKLM\Software\Syromex&lt;PID&gt;:
        /// "Path" of the program, "Version" and "InstallDate"; installed when that program is there.
        /// </summary>
        private void ReadInstallState()
        {
            programPath = null;
            installDate = DateTime.MinValue;
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\Syromex" + PID, false))
            {
                if (key != null)
                {
                    programPath = key.GetValue("Path") as string;
                    DateTime.TryParse(key.GetValue("InstallDate") as string, CultureInfo.InvariantCulture, DateTimeStyles.None, out installDate);
                }
            }
            installed = !string.IsNullOrEmpty(programPath) && File.Exists(programPath);
        }

        /// <summary>
        /// Raises LastExit: the product's last connected app has ended.
        /// </summary>
        internal void OnLastExit()
        {
            EventHandler handler = LastExit;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public event EventHandler LastExit;
        public event EventHandler Install;
        public event EventHandler Remove;

        internal static string[] Strings(JToken list)
        {
            return list != null ? list.ToObject<string[]>() : new string[0];
        }
    }

    internal class InAppPurchase : RemotingObject, IInAppPurchase
    {
        private readonly JObject data;

        internal InAppPurchase(IProduction owner, JObject data)
        {
            OwnerProduction = owner;
            this.data = data;
        }

        public string Id { get { return (string)data["id"]; } }
        public string Name { get { return (string)data["name"]; } }
        public string Description { get { return (string)data["description"]; } }
        public string PictureUrl { get { return (string)data["pictureUrl"]; } }
        public bool IsFree { get { return (bool)data["free"]; } }
        public bool TrialDisplay { get { return (bool)data["trialDisplay"]; } }
        public int IsAppSon { get { return (int)data["appSon"]; } }
        public bool IsShowStopRenew { get { return (bool)data["showStopRenew"]; } }
        public string StopRenewUrl { get { return (string)data["stopRenewUrl"]; } }
        public string[] MutexInAppPurchase { get { return Production.Strings(data["mutexPurchases"]); } }
        public string[] MutexProductions { get { return Production.Strings(data["mutexProducts"]); } }
        public IProduction OwnerProduction { get; private set; }
    }

    /// <summary>
    /// A product's in-app purchases; they come with the catalogue, so loading them loads it.
    /// </summary>
    internal class InAppPurchaseCollection : IInAppPurchaseCollection
    {
        private readonly List<IInAppPurchase> items = new List<IInAppPurchase>();

        internal InAppPurchaseCollection(IProduction owner, JArray purchases)
        {
            foreach (JObject purchase in purchases)
            {
                items.Add(new InAppPurchase(owner, purchase));
            }
        }

        public int Count
        {
            get { return items.Count; }
        }

        public IInAppPurchase Find(string id)
        {
            return items.Find(delegate(IInAppPurchase purchase) { return string.Equals(purchase.Id, id, StringComparison.OrdinalIgnoreCase); });
        }

        public IAsyncTask Load(SyncLoadKind kind, object userState = null)
        {
            return ProductionManager.Instance.Productions.Load(kind, userState);
        }

        public void LoadFormLocalFile()
        {
            ((ProductionCollection)ProductionManager.Instance.Productions).LoadNow(SyncLoadKind.LocalOnly);
        }

        public IEnumerator<IInAppPurchase> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// A product's ads by location; they come with the catalogue, so loading them loads it.
    /// </summary>
    internal class ProductionAdvertisingCollection : IProductionAdvertisingCollection
    {
        private readonly Dictionary<string, IProductionAdvertising> items = new Dictionary<string, IProductionAdvertising>();

        internal ProductionAdvertisingCollection(JArray ads)
        {
            foreach (JObject ad in ads)
            {
                items[(string)ad["location"]] = new ProductionAdvertising((JArray)ad["pictures"]);
            }
        }

        public IProductionAdvertising Find(AdvertisingLocation location)
        {
            IProductionAdvertising advertising;
            items.TryGetValue(location.ToString(), out advertising);
            return advertising;
        }

        public IAsyncTask Load(SyncLoadKind kind, object userState = null)
        {
            return ProductionManager.Instance.Productions.Load(kind, userState);
        }
    }

    internal class ProductionAdvertising : IProductionAdvertising, IAdvertisingPictureCollection
    {
        private readonly List<IAdvertisingPicture> pictures = new List<IAdvertisingPicture>();

        internal ProductionAdvertising(JArray pictures)
        {
            foreach (JObject picture in pictures)
            {
                this.pictures.Add(new AdvertisingPicture((string)picture["imageUrl"], (string)picture["imageHref"]));
            }
        }

        public IAdvertisingPictureCollection Pictures
        {
            get { return this; }
        }

        public int Count
        {
            get { return pictures.Count; }
        }

        public IAdvertisingPicture this[int index]
        {
            get { return pictures[index]; }
        }

        public IEnumerator<IAdvertisingPicture> GetEnumerator()
        {
            return pictures.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    internal class AdvertisingPicture : IAdvertisingPicture
    {
        internal AdvertisingPicture(string imageUrl, string imageHref)
        {
            ImageUrl = imageUrl;
            ImageHref = imageHref;
        }

        public string ImageUrl { get; private set; }
        public string ImageHref { get; private set; }
    }

    internal class ProductRecommendCollection : IProductRecommendCollection
    {
        private readonly JArray recommends;

        internal ProductRecommendCollection(JArray recommends)
        {
            this.recommends = recommends;
        }

        public IProductRecommend Find(string location)
        {
            foreach (JObject recommend in recommends)
            {
                if (string.Equals((string)recommend["location"], location, StringComparison.OrdinalIgnoreCase))
                {
                    return new ProductRecommend(recommend);
                }
            }
            return null;
        }
    }

    internal class ProductRecommend : IProductRecommend
    {
        private readonly JObject data;

        internal ProductRecommend(JObject data)
        {
            this.data = data;
        }

        public int Id { get { return (int)data["id"]; } }
        public string Title { get { return (string)data["title"]; } }
        public string Url { get { return (string)data["url"]; } }
        public int Width { get { return (int)data["width"]; } }
        public int Height { get { return (int)data["height"]; } }
    }

    /// <summary>
    /// The member's licences for one product; loading them loads the member's licences.
    /// </summary>
    internal class ProductLicenseCollection : IInAppPurchaseLicenseCollection
    {
        private readonly IProduction production;

        internal ProductLicenseCollection(IProduction production)
        {
            this.production = production;
        }

        private List<IInAppPurchaseLicense> Items
        {
            get
            {
                List<IInAppPurchaseLicense> items = new List<IInAppPurchaseLicense>();
                foreach (IInAppPurchaseLicense license in ((InAppPurchaseLicenseCollection)MemberServices.CurrentMember.Licenses).Items)
                {
                    if (string.Equals(license.ProductionId, production.Id, StringComparison.OrdinalIgnoreCase))
                    {
                        items.Add(license);
                    }
                }
                return items;
            }
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public IInAppPurchaseLicense this[int index]
        {
            get { return Items[index]; }
        }

        public IInAppPurchaseLicense this[string inAppPurchaseId]
        {
            get
            {
                return Items.Find(delegate(IInAppPurchaseLicense license) { return string.Equals(license.IAPInfo.Id, inAppPurchaseId, StringComparison.OrdinalIgnoreCase); });
            }
        }

        public IAsyncTask Load(SyncLoadKind kind, object userState = null)
        {
            return MemberServices.CurrentMember.Licenses.Load(kind, userState);
        }
    }
}
