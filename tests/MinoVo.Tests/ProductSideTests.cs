using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Syromex.AppFramework.Client;
using Syromex.AppFramework.Configuration;
using Syromex.AppFramework.Foundation;
using Syromex.AppFramework.Remoting;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;
using Xunit;

namespace MinoVo.Tests
{
    /// <summary>
    /// The product side: this test process as a product app started with WAF.Start against a
    /// helper process, or from an AppDomain of its own against the in-process helper.
    /// </summary>
    [Collection("WasServer")]
    public sealed class ProductSideTests
    {
        /// <summary>
        /// A helper process, once it answers. Its appId keeps the in-process helper's install
        /// folder (Program.DeleOldDir).
        /// </summary>
        private static Process StartHelper(string appId)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WsAppClient3.exe") + "\" " + appId + " main en-US");
            start.UseShellExecute = false;
            Process helper = Process.Start(start);
            string url = "ipc://" + WsAppClient.PortName(appId) + "/Program";
            for (int i = 0; ; i++)
            {
                try
                {
                    ((IComObjectAlive)Activator.GetObject(typeof(IComObjectAlive), url)).IsAlive();
                    return helper;
                }
                catch (Exception) when (i < 200)
                {
                    Thread.Sleep(100);
                }
            }
        }

        [Fact]
        public void ASignInInTheHelperProcessReachesTheProductWithTheMemberInfo()
        {
            const string appId = Helper.AppId + ".product";
            string email = Guid.NewGuid().ToString("N").Substring(0, 12) + "@mail.example";
            // Registered here, the account is remembered, so the helper process signs it in.
            Assert.True(MemberServices.Instance.Register(email, "Secret42", null).WaitDone(20000));
            string signedIn = null;
            ManualResetEvent heard = new ManualResetEvent(false);
            AsyncTaskCompletedEventHandler handler = delegate(object sender, AsyncTaskCompletedEventArgs e)
            {
                signedIn = e.Status + " " + WAF.MemberInfo.Email;
                heard.Set();
            };
            using (Process helper = StartHelper(appId))
            {
                WAF.MemberStatusChanged += handler;
                try
                {
                    IWAFServices services = WAF.Start(appId);
                    services.AutoLogin(IntPtr.Zero, appId, false);

                    Assert.True(heard.WaitOne(20000), "MemberStatusChanged did not reach the product");
                    Assert.Equal("Success " + email, signedIn);
                    Assert.Empty(WAF.LicenseInfos);
                }
                finally
                {
                    WAF.MemberStatusChanged -= handler;
                    helper.Kill();
                }
            }
        }

        /// <summary>
        /// A product app in an AppDomain of its own, so what it is handed crosses a remoting
        /// boundary; its FeatureShowing handler cancels. The domain stays loaded for the run, so
        /// the helper's later calls to it still answer.
        /// </summary>
        public sealed class CancellingProductApp : MarshalByRefObject
        {
            public string Shown { get; private set; }

            public void Start(string appId)
            {
                WAF.Start(appId);
                WAF.FeatureShowing += delegate(object sender, FeatureShowingEventArgs e)
                {
                    Shown = e.FunctionId;
                    e.Cancel = true;
                };
            }
        }

        [Fact]
        public void AFeatureShowingHandlerThatCancelsKeepsTheHelpersPurchaseDialogShut()
        {
            _ = Helper.Url;
            AppDomain domain = AppDomain.CreateDomain("product", null, AppDomain.CurrentDomain.SetupInformation);
            CancellingProductApp app = (CancellingProductApp)domain.CreateInstanceAndUnwrap(typeof(CancellingProductApp).Assembly.FullName, typeof(CancellingProductApp).FullName);
            app.Start(Helper.AppId);
            IProduction production = new Production(new JObject { { "id", Helper.AppId }, { "purchases", new JArray() }, { "ads", new JArray() }, { "recommends", new JArray() } });
            Task<string> dialog = StoreTests.CloseWhenShown(form => form is PurchaseForm, 3000);

            Program.MainDispatcher.Invoke(new Action(() => production.OnFeatureShowing(IntPtr.Zero, "pro")));

            Assert.Equal("pro", app.Shown);
            Assert.Null(dialog.Result);
        }

        [Fact]
        public void KillingTheHelperProcessEndsAWaitingDialogCall()
        {
            const string appId = Helper.AppId + ".exit";
            Process helper = StartHelper(appId);
            WAF.Start(appId);
            Assert.False(WAF.IsExited);
            ThreadPool.QueueUserWorkItem(delegate
            {
                Thread.Sleep(1000);
                helper.Kill();
            });

            // The call itself never ends: only IsExited ends the wait.
            string result = FormHelper.ShowDialog<string>(delegate
            {
                Thread.Sleep(30000);
                return "not ended";
            }, IntPtr.Zero);

            Assert.Null(result);
            Assert.True(WAF.IsExited);
        }

        [Fact]
        public void ShowWithoutAMessageLoopGivesTheProceduresResult()
        {
            Assert.Equal("done", FormHelper.Show<string>(delegate
            {
                Thread.Sleep(200);
                return "done";
            }, IntPtr.Zero));
        }
    }
}
