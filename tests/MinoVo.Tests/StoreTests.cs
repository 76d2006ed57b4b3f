using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Syromex.AppFramework.Common;
using Syromex.AppFramework.Foundation;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;
using WUL.Ctrls;
using Xunit;

namespace MinoVo.Tests
{
    /// <summary>
    /// The catalogue, licences, pop-ups, bubbles and update check through the helper, against the
    /// WAS stand-in's shipped catalogue (com.syromex.demo and its neighbours).
    /// </summary>
    [Collection("WasServer")]
    public class StoreTests
    {
        private const string Demo = "com.syromex.demo";

        /// <summary>
        /// The fixture parameter makes xUnit supply the shared WasServer fixture. It is not used
        /// otherwise.
        /// </summary>
        public StoreTests(WasServerFixture fixture)
        {
        }

        internal static IWAFServices Services()
        {
            return (IWAFServices)Activator.GetObject(typeof(IWAFServices), Helper.Url + "WAFServices");
        }

        /// <summary>
        /// Closes the first visible form that matches once it shows: its type, title and size, or
        /// null when none showed within the time.
        /// </summary>
        internal static Task<string> CloseWhenShown(Func<Form, bool> match, int milliseconds = 20000)
        {
            Assert.NotNull(Helper.Url);
            return Task.Run(() =>
            {
                // Polls every 100 ms. A form is found and closed inside one UI-thread call, so it
                // cannot close on its own in between.
                for (int waited = 0; waited < milliseconds; waited += 100)
                {
                    Thread.Sleep(100);
                    string shown = (string)Program.MainDispatcher.Invoke(new Func<string>(() =>
                    {
                        foreach (Form form in Application.OpenForms)
                        {
                            if (form.Visible && match(form))
                            {
                                // For example "WebForm Try Syromex Photo 520x360".
                                string text = form.GetType().Name + " " + form.Text + " " + form.Width + "x" + form.Height;
                                form.Close();
                                return text;
                            }
                        }
                        return null;
                    }));
                    if (shown != null)
                        return shown;
                }
                return null;
            });
        }

        /// <summary>The first visible form of a type once it shows (waits up to 20 s), else null.</summary>
        internal static T WhenShown<T>() where T : Form
        {
            T shown = null;
            // 200 × 100 ms = 20 s.
            for (int i = 0; i < 200 && shown == null; i++)
            {
                Thread.Sleep(100);
                shown = (T)Program.MainDispatcher.Invoke(new Func<T>(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible)));
            }
            return shown;
        }

        /// <summary>The texts of a control and everything in it, built on the helper's UI thread.</summary>
        private static List<string> Texts(Control control)
        {
            // Must run on the UI thread. A control's own text comes before those of its children.
            List<string> texts = new List<string> { control.Text };
            foreach (Control child in control.Controls)
                texts.AddRange(Texts(child));
            return texts;
        }

        [Fact]
        public void LicenceCentreOpensForTheCurrentProduct()
        {
            Task<string> closed = CloseWhenShown(form => form is LicenseStateForm);

            Services().ShowLicensesForm(IntPtr.Zero, Demo);

            Assert.StartsWith("LicenseStateForm", closed.Result);
            // Opening the licence centre for the demo makes it the current product.
            Assert.Equal("Syromex Demo", ServicesCenter.CurrenProduction.Name);
        }

        [Fact]
        public void AccountPagesAppsFollowACatalogueChangeAndTheClosedPageLetsGoOfTheEvents()
        {
            Assert.NotNull(Helper.Url);
            IProductionCollection productions = ProductionManager.Instance.Productions;
            Assert.True(productions.Load(SyncLoadKind.Force).WaitDone());
            // On a task, since the call does not return until the form is closed. The finally
            // closes it and then waits for the call.
            Task shown = Task.Run(() => Services().ShowLicensesForm(IntPtr.Zero, Demo));
            LicenseStateForm form = WhenShown<LicenseStateForm>();
            Func<bool> listsPhoto = () => (bool)Program.MainDispatcher.Invoke(new Func<bool>(() => Texts(form).Contains("Syromex Photo")));
            try
            {
                // Polls up to 10 s for the page to list Syromex Photo.
                for (int i = 0; i < 100 && !listsPhoto(); i++)
                    Thread.Sleep(100);
                Assert.True(listsPhoto());
                // Removing Photo from the cache file and reloading LocalOnly makes the catalogue
                // drop it, which the page must follow.
                JObject catalog = JObject.Parse(File.ReadAllText(ProductionCollection.CacheFile));
                catalog["products"].First(p => (string)p["id"] == "com.syromex.photo").Remove();
                File.WriteAllText(ProductionCollection.CacheFile, catalog.ToString());
                productions.Load(SyncLoadKind.LocalOnly).WaitDone();
                for (int i = 0; i < 50 && listsPhoto(); i++)
                    Thread.Sleep(100);
                Assert.False(listsPhoto());
            }
            finally
            {
                Program.MainDispatcher.Invoke(new Action(form.Close));
                shown.Wait();
                // A forced load brings Photo back for later tests.
                productions.Load(SyncLoadKind.Force).WaitDone();
            }
            // Once the form is closed, no UserAccountPage may still be subscribed. A null list
            // counts as no handlers.
            Assert.DoesNotContain(ServicesCenter.ProductionAdded?.GetInvocationList() ?? new Delegate[0], d => d.Target is UserAccountPage);
        }

        [Fact]
        public void RecommendationWithASizeOpensAWebWindowAndOneWithoutThePurchaseForm()
        {
            Task<string> sized = CloseWhenShown(form => form is WebForm);
            Services().ShowRecommendForm(IntPtr.Zero, Demo, "launch");
            Assert.Equal("WebForm Try Syromex Photo 520x360", sized.Result);

            Task<string> unsized = CloseWhenShown(form => form is PurchaseForm);
            Services().ShowRecommendForm(IntPtr.Zero, Demo, "exit");
            Assert.StartsWith("PurchaseForm Before you go", unsized.Result);
        }

        [Fact]
        public void BubblePopsAfterItsBeforeAndTheStartUpPopUpShows()
        {
            Assert.NotNull(Helper.Url);
            // The bubble begun when the helper started pops within its Before of the start.
            CloseWhenShown(form => form is ActivityHintForm, 4000).Wait();

            Stopwatch watch = Stopwatch.StartNew();
            BubblePop.BeginBubble();
            Assert.Equal("ActivityHintForm New in Syromex Photo 320x200", CloseWhenShown(form => form is ActivityHintForm).Result);
            // At least 3000 ms must pass between BeginBubble and the pop.
            Assert.True(watch.ElapsedMilliseconds >= 3000, "the bubble popped before its Before");

            Task<string> popUp = CloseWhenShown(form => form is PurchaseForm);
            Services().ShowStartPopForm(Demo);
            Assert.StartsWith("PurchaseForm Welcome to Syromex Demo", popUp.Result);
        }

        [Fact]
        public void UpdateCheckGivesTheNewerVersionOnlyWhenTheInstalledOneIsOlder()
        {
            // Without a Syromex1001 key, the installed version counts as older and the newer
            // version comes back.
            IAsyncTask older = Services().ShowAutoUpdateForm(IntPtr.Zero, Demo, null, true);
            older.WaitDone();
            Assert.Equal("2.1.0.0", older.Result);

            // Sets Version to the newest one, so the check must succeed with no result.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Syromex1001"))
                key.SetValue("Version", "2.1.0.0");
            try
            {
                IAsyncTask current = Services().ShowAutoUpdateForm(IntPtr.Zero, Demo, null, true);
                current.WaitDone();
                Assert.Equal(TaskCompletedStatus.Success, current.CompletedStatus);
                Assert.Null(current.Result);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(@"Software\Syromex1001");
            }
        }

        [Fact]
        public void DefaultAndLocalOnlyReadTheCacheWhileForceAndAMissingOrExpiredCacheAskTheServer()
        {
            IProductionCollection productions = ProductionManager.Instance.Productions;
            List<string> changes = new List<string>();
            IProductionEventHandler added = (s, e) => changes.Add("+" + e.Production.Id);
            IProductionEventHandler removed = (s, e) => changes.Add("-" + e.Production.Id);
            // The forced load first makes the cache fresh. The handlers are attached after it, so
            // its changes are not counted.
            Assert.True(productions.Load(SyncLoadKind.Force).WaitDone());
            productions.ProductionAdded += added;
            productions.ProductionRemoved += removed;
            try
            {
                string cache = ProductionCollection.CacheFile;
                JObject catalog = JObject.Parse(File.ReadAllText(cache));
                catalog["products"].First(p => (string)p["id"] == "com.syromex.photo").Remove();
                File.WriteAllText(cache, catalog.ToString());

                // Default reads the edited cache, so Photo is removed: the "-" entry.
                productions.Load(SyncLoadKind.Default).WaitDone();
                Assert.Null(ServicesCenter.GetProduction("com.syromex.photo"));
                File.Delete(cache);
                // LocalOnly with no cache file leaves the catalogue as it is.
                productions.Load(SyncLoadKind.LocalOnly).WaitDone();
                Assert.Null(ServicesCenter.GetProduction("com.syromex.photo"));
                // Default with no cache asks the server, so Photo comes back: the "+" entry.
                productions.Load(SyncLoadKind.Default).WaitDone();
                Assert.NotNull(ServicesCenter.GetProduction("com.syromex.photo"));
                // An expired cache is not read.
                File.WriteAllText(cache, catalog.ToString());
                // Exactly CacheLife old already counts as expired. Default then asks the server
                // and writes the cache again, so nothing changes and the file exists.
                File.SetLastWriteTimeUtc(cache, DateTime.UtcNow - ProductionCollection.CacheLife);
                productions.Load(SyncLoadKind.Default).WaitDone();

                // One removal, then one addition. The loads on a missing or expired cache must add
                // nothing more.
                Assert.Equal(new[] { "-com.syromex.photo", "+com.syromex.photo" }, changes);
                Assert.True(File.Exists(cache));
            }
            finally
            {
                productions.ProductionAdded -= added;
                productions.ProductionRemoved -= removed;
            }
        }

        [Fact]
        public void TheCataloguesFirstLoadIsTriedAgainOnceTheServerAnswers()
        {
            // A new manager, with no catalogue loaded yet.
            ProductionManagerImp manager = new ProductionManagerImp();
            SystemAttributeUtils settings = SystemAttributeUtils.Instance;
            int port = settings.ServerPort;
            // Port 0 picks a free port, which is released again, so nothing listens on it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            settings.ServerPort = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            // Without a cache, the first lookup can come only from the server, which is
            // unreachable.
            File.Delete(ProductionCollection.CacheFile);
            IProduction before;
            try
            {
                before = manager.GetProduction(ProductionCategory.Ws, Demo);
            }
            finally
            {
                // Restored before the second lookup, which must try the load again.
                settings.ServerPort = port;
            }

            IProduction after = manager.GetProduction(ProductionCategory.Ws, Demo);

            Assert.Null(before);
            Assert.Equal(Demo, after.Id);
        }

        [Fact]
        public void LicenceIsExpiredPastItsDateUsedUpWithoutDevicesLeftElseValid()
        {
            Func<string, AuthorizationStatus> check = json => new InAppPurchaseLicense(null, JObject.Parse(json)).Check();

            // A past expireDate gives Expired even with uses left (29 of 30). With Devices, 3 used
            // of 3 gives ExceedDevices and 2 of 3 gives OK.
            Assert.Equal(AuthorizationStatus.Expired, check("{type:'Period',expireDate:'" + DateTime.UtcNow.AddDays(-1).ToString("o") + "',usableNumber:30,usedNumber:29}"));
            Assert.Equal(AuthorizationStatus.ExceedDevices, check("{type:'Devices',expireDate:null,usableNumber:3,usedNumber:3}"));
            Assert.Equal(AuthorizationStatus.OK, check("{type:'Devices',expireDate:null,usableNumber:3,usedNumber:2}"));
            Assert.Equal(AuthorizationStatus.OK, check("{type:'Period',expireDate:'" + DateTime.UtcNow.AddDays(1).ToString("o") + "',usableNumber:30,usedNumber:29}"));
        }

        [Fact]
        public void MutuallyExclusiveProductsAndPurchasesAreLeftOutOfTheLists()
        {
            // English, so the listed texts match.
            Services().ActiveLanguage = "en-US";
            ServicesCenter.CurrenProductionId = Demo;
            List<string> apps = (List<string>)Program.MainDispatcher.Invoke(new Func<List<string>>(() =>
            {
                ListPage page = new ListPage(new GButton());
                page.LoadApps();
                return Texts(page);
            }));
            Assert.Contains("Syromex Photo", apps);
            // Demo Lite is left out while Demo is the current product.
            Assert.DoesNotContain("Syromex Demo Lite", apps);

            ServicesCenter.CurrenProductionId = "com.syromex.video";
            LicenseDropListPage purchases = (LicenseDropListPage)Program.MainDispatcher.Invoke(new Func<LicenseDropListPage>(() =>
            {
                LicenseDropListPage page = new LicenseDropListPage();
                page.CreateControl();
                return page;
            }));
            List<string> items = null;
            // The drop list fills later, so this polls up to 10 s for Video Pro.
            for (int i = 0; i < 100 && (items == null || !items.Contains("Video Pro")); i++)
            {
                Thread.Sleep(100);
                items = (List<string>)Program.MainDispatcher.Invoke(new Func<List<string>>(() => Texts(purchases)));
            }
            Assert.Contains("Video Pro", items);
            // The bundle is left out while com.syromex.video is current.
            Assert.DoesNotContain("Video and Photo bundle", items);
        }
    }
}
