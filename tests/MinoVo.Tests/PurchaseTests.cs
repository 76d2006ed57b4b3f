using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Syromex.AppFramework.Foundation;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;
using Xunit;

namespace MinoVo.Tests
{
    /// <summary>
    /// Orders of the demo product's purchases through the member service and the WAS stand-in,
    /// which leaves every order unpaid until a test pays it.
    /// </summary>
    [Collection("WasServer")]
    public sealed class PurchaseTests
    {
        private const string Demo = "com.syromex.demo";
        private const string Year = "com.syromex.demo.year";

        private static MemberServicesImp Service
        {
            get { return MemberServices.Instance; }
        }

        private static IInAppPurchase YearPurchase
        {
            get { return ProductionManager.Instance.GetProduction(ProductionCategory.Ws, Demo).InAppPurchases.Find(Year); }
        }

        private static IAsyncTask Done(IAsyncTask task)
        {
            return AccountTests.Done(task);
        }

        [Fact]
        public void AnOrderChecksUnpaidUntilATestPaysItThenTheLicencesFollowTheMember()
        {
            // Two new members. other is signed in only later, to switch away from email.
            string other = AccountTests.Registered();
            string email = AccountTests.Registered();
            Done(Service.Login(email, AccountTests.Password, null));
            IInAppPurchaseLicenseCollection licenses = YearPurchase.OwnerProduction.Licenses;
            bool? heldAtSwitch = null;
            // Records, when the switch to other completes, whether email's licence was still held.
            // false means the switch cleared it.
            AsyncTaskCompletedEventHandler onSwitch = delegate(object sender, AsyncTaskCompletedEventArgs e)
            {
                if (e.Result is IMember && ((IMember)e.Result).Email == other)
                    heldAtSwitch = licenses[Year] != null;
            };

            // The order is checked before and after the server's test.order.pay call. The first
            // check must fail with the code asserted below, and the second must succeed.
            IBuyOrder order = (IBuyOrder)Done(Service.CreateOrder(YearPurchase, null)).Result;
            IAsyncTask unpaid = Done(order.Check(null));
            WasClient.Call("test.order.pay", new Dictionary<string, string> { { "id", order.OrderId.ToString() } });
            IAsyncTask paid = Done(order.Check(null));
            // The paid check has loaded the member's licences again.
            AuthorizationStatus? status = licenses[Year]?.Check();
            Service.CurrentMember.StatusChanged += onSwitch;
            try
            {
                Done(Service.Login(other, AccountTests.Password, null));
                // Bounded at 5 s. If the event never fires, heldAtSwitch stays null and the assert
                // below fails.
                SpinWait.SpinUntil(() => heldAtSwitch != null, 5000);
            }
            finally
            {
                Service.CurrentMember.StatusChanged -= onSwitch;
            }
            // The licences follow the member: loaded by a sign-in, emptied by a sign-out.
            Done(Service.Login(email, AccountTests.Password, null));
            // A timeout here only returns false. The sign-out wait is the one whose result is
            // asserted.
            SpinWait.SpinUntil(() => licenses[Year] != null, 5000);
            Done(Service.CurrentMember.Logout(null));
            bool emptied = SpinWait.SpinUntil(() => licenses[Year] == null, 5000);

            Assert.Equal(email, order.UserEmail);
            // Exactly one item, formatted as id, name and licence name.
            Assert.Equal(new[] { Year + " Demo Pro (1 year) - Yearly" }, order.OrderItems.Select(i => i.Id + " " + i.Name + " - " + i.LicenseName));
            Assert.Equal(402, unpaid.ErrorCode);
            Assert.True(paid.IsSuccessCompleted);
            Assert.Equal(AuthorizationStatus.OK, status);
            Assert.Equal(false, heldAtSwitch);
            Assert.True(emptied, "the sign-out left the licence");
        }

        [Fact]
        public void AnOrderForAnUnknownPurchaseIsRefusedAndAnUnknownOrderFailsItsCheck()
        {
            Done(Service.Login(AccountTests.Registered(), AccountTests.Password, null));
            // Built locally with an id the catalogue lacks, so the server must refuse the order.
            IInAppPurchase unknown = new InAppPurchase(YearPurchase.OwnerProduction, new JObject { { "id", Demo + ".none" } });

            IAsyncTask refused = Done(Service.CreateOrder(unknown, null));
            // An order id the server is not expected to know, with no items.
            IAsyncTask check = Done(new BuyOrder(new JObject { { "id", 99999 }, { "items", new JArray() } }).Check(null));

            Assert.Equal(404, refused.ErrorCode);
            Assert.Equal(404, check.ErrorCode);
        }

        [Fact]
        public void ThePurchasePagesBarIsFullOnceItsPageHasLoaded()
        {
            IWAFServices services = StoreTests.Services();
            // The UI side runs on its own task while the call below opens the purchase form it
            // waits for.
            Task<int[]> bar = Task.Run(() =>
            {
                Form form = StoreTests.WhenShown<PurchaseForm>();
                PurchaseWebPage page = null;
                // The page loads again while the UI thread is held, so the bar's timer ticks both
                // before and after the load ends.
                Program.MainDispatcher.Invoke(new Action(() =>
                {
                    page = (PurchaseWebPage)form.Controls.Find("PurchaseWebPage", true)[0];
                    // Loads the current page again so that the load happens while the UI thread is
                    // held.
                    page.Navigate(page.webBrowser.Url.ToString());
                    Thread.Sleep(2000);
                }));
                // Lets the ticks queued during the hold run before the bar is read.
                Thread.Sleep(500);
                return (int[])Program.MainDispatcher.Invoke(new Func<int[]>(() =>
                {
                    form.Close();
                    return new[] { page.progressBar.Value, page.progressBar.Maximum };
                }));
            });

            services.ShowRecommendForm(IntPtr.Zero, Demo, "exit");

            // Compared with Maximum rather than a fixed number.
            Assert.Equal(bar.Result[1], bar.Result[0]);
        }

        [Fact]
        public void AnUnsignedMemberIsAskedToSignInOnBuyAndTheServerRefusesTheirOrder()
        {
            // Signed out first, so both the server call and the dialog see no member.
            Done(Service.CurrentMember.Logout(null));
            IAsyncTask refused = Done(Service.CreateOrder(YearPurchase, null));
            Task<string> login = Task.Run(() =>
            {
                Task<string> shown = StoreTests.CloseWhenShown(form => form is LoginForm);
                Form purchase = StoreTests.WhenShown<PurchaseForm>();
                // BeginInvoke lets this task go on to wait for the login form while the click is
                // still being handled.
                Program.MainDispatcher.BeginInvoke(new Action(() => ((Button)purchase.Controls.Find("btnBuy", true)[0]).PerformClick()));
                string text = shown.Result;
                // The purchase form is closed as well, so ShowPurchaseForm returns, with Cancel.
                StoreTests.CloseWhenShown(form => form is PurchaseForm).Wait();
                return text;
            });

            ModalResult result = StoreTests.Services().ShowPurchaseForm(IntPtr.Zero, Demo, Year);

            Assert.Equal(401, refused.ErrorCode);
            Assert.StartsWith("LoginForm", login.Result);
            Assert.Equal(ModalResult.Cancel, result);
        }
    }
}
