using System;
using System.Diagnostics;
using System.Windows.Forms;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Common;
using Syromex.AppFramework.Foundation;
using WUL.Threading;
using Syromex.AppFramework.Remoting;
using Syromex.AppFramework.Tasks;
using WUL.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// 独立进程内WAF服务接口
    /// </summary>
    public partial class WAFServices : MarshalByRefLifetimeObject, IWAFServices, IComObjectAlive, IDisposable
    {
        public WAFServices()
        { }

        private delegate ModalResult ShowDialogProc(IntPtr hwnd, string productionId);
        private delegate IAsyncTask ShowDialogProc3(IntPtr hwnd, string productionId, object userState, bool immediately);
        private delegate ModalResult ShowDialogProc4(IntPtr hwnd, string productionId, object userState);
        private delegate ModalResult ShowDialogProc6(IntPtr hwnd, string productionId, string purchaseId, bool canTrail, bool showFeature, string priceType);

        #region IWAFServices 成员

        /// <summary>
        /// 设置成员Id
        /// </summary>
        public string MemberId { set { } }

        #endregion

        #region AutoLogin
        public IAsyncTask AutoLogin(IntPtr hwnd, string productionId, bool immediately)
        {
            ServicesCenter.CurrenProductionId = productionId;
            // Invoke blocks the calling thread until the worker finishes on the main dispatcher,
            // and its result comes back as object, hence the cast.
            return (IAsyncTask)Program.MainDispatcher.Invoke(DispatcherPriority.Normal, new ShowDialogProc2(ShowAutoLoginFormWorker), hwnd, productionId, immediately);
        }

        private static IAsyncTask ShowAutoLoginFormWorker(IntPtr hwnd, string productionId, bool immediately)
        {
            Win32Window window = new Win32Window(hwnd);
            return LoginForm.ShowAutoLoginForm(window, immediately, productionId);
        }

        private delegate IAsyncTask ShowDialogProc2(IntPtr hwnd, string productionId, bool immediately);
        #endregion

        #region ShowLoginForm

        /// <summary>
        /// 显示登录窗口
        /// </summary>
        /// <param name="hwnd"></param>
        /// <returns></returns>
        public ModalResult ShowLoginForm(IntPtr hwnd, string productionId)
        {
            // The current product is set on the caller's thread before the switch to the
            // dispatcher thread, so a concurrent call for another product can change it in
            // between.
            ServicesCenter.CurrenProductionId = productionId; 
            return (ModalResult)Program.MainDispatcher.Invoke(DispatcherPriority.Normal, new ShowDialogProc(ShowLoginFormWorker), hwnd, productionId);
        }

        private ModalResult ShowLoginFormWorker(IntPtr hwnd,string productionId)
        {
            Win32Window window = new Win32Window(hwnd);
            return (ModalResult)LoginForm.ShowLoginDialog(window,LoginFormPage.Login,productionId, true);
        }
        #endregion

        #region StartLogin
        /// <summary>
        /// LS激活而触发登陆
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="productionId"></param>
        /// <returns></returns>
        public ModalResult ShowStartLoginForm(IntPtr hwnd, string productionId)
        {
            ServicesCenter.CurrenProductionId = productionId;
            // -1 lets any process take the foreground, so the login dialog can come to the front
            // when started from another process.
            NativeMethods.AllowSetForegroundWindow(-1);
            return (ModalResult)Program.MainDispatcher.Invoke(DispatcherPriority.Normal, new ShowDialogProc(ShowStartLoginFormWorker), hwnd, productionId);
        }

        private static ModalResult ShowStartLoginFormWorker(IntPtr hwnd ,string productionId)
        {
            Win32Window window = new Win32Window(hwnd);
            return (ModalResult)LoginForm.ShowLoginDialog(window, LoginFormPage.StartLogin, productionId, true);
        }
        #endregion

        #region ShowRegisterForm

        /// <summary>
        /// 显示注册窗口
        /// </summary>
        /// <param name="hwnd"></param>
        /// <returns></returns>
        public ModalResult ShowRegisterForm(IntPtr hwnd, string productionId)
        {
            ServicesCenter.CurrenProductionId = productionId;
            return (ModalResult)Program.MainDispatcher.Invoke(DispatcherPriority.Normal, new ShowDialogProc(ShowRegisterFormWorker), hwnd, productionId);
        }

        private ModalResult ShowRegisterFormWorker(IntPtr hwnd, string productionId)
        {
            Win32Window window = new Win32Window(hwnd);
            return (ModalResult)LoginForm.ShowLoginDialog(window, LoginFormPage.Register, productionId, true);
        }
        #endregion

        #region LaunchProduction

        /// <summary>
        /// 启动产品
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="orderId"></param>
        public void LaunchProduction(string pid, int orderId)
        {
            if (!string.IsNullOrEmpty(pid))
            {
                ServicesCenter.CurrenProductionId = pid;
            }
            Program.MainDispatcher.Invoke(DispatcherPriority.Normal, new Func<string, int, bool>(OrderManager.LaunchProduction), pid, orderId);
        }
        #endregion

        #region ShowUpdateForm

        /// <summary>
        /// 显示产品更新窗体
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="productionId"></param>
        /// <param name="immediately"></param>
        /// <returns></returns>
        public ModalResult ShowUpdateForm(IntPtr hwnd, string productionId, bool immediately)
        {
            ServicesCenter.CurrenProductionId = productionId;
            // Manual range for an immediate request, AutoReady otherwise; the worker below
            // receives it but only runs the auto-login step.
            CheckUpdateRange range;
            if (immediately)
            {
                range = CheckUpdateRange.Manual;
            }
            else
            {
                range = CheckUpdateRange.AutoReady;
            }
            return (ModalResult)Program.MainDispatcher.Invoke(DispatcherPriority.Normal, new ShowDialogProc5(DoShowUpdateFormWorker),
                hwnd, productionId, immediately, range, false);
        }

        private delegate ModalResult ShowDialogProc5(IntPtr hwnd, string productionId, bool immediately, CheckUpdateRange range, bool noInstall);

        private ModalResult DoShowUpdateFormWorker(IntPtr hwnd, string productionId, bool immediately, CheckUpdateRange range, bool noInstall)
        {
            // Auto-login is tried only when nobody is signed in and it is allowed; the method
            // always returns ModalResult.None.
            if (!ServicesCenter.HasLogon && ServicesCenter.CanAutoLogin)
            {
                ServicesCenter.AutoLogin(hwnd, null);
            }
            return ModalResult.None;
        }

        /// <summary>
        /// 显示自动更新窗体
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="productionId"></param>
        /// <param name="userState"></param>
        /// <param name="immediately"></param>
        /// <returns></returns>
        public IAsyncTask ShowAutoUpdateForm(IntPtr hwnd, string productionId, object userState, bool immediately)
        {
            ServicesCenter.CurrenProductionId = productionId;
            return (IAsyncTask)Program.MainDispatcher.Invoke(DispatcherPriority.Normal, new ShowDialogProc3(DoShowAutoUpdateFormWorker), hwnd, productionId, userState, immediately);
        }

        private IAsyncTask DoShowAutoUpdateFormWorker(IntPtr hwnd, string productionId, object userState, bool immediately)
        {
            // Signs in first if possible, so the update check runs for a logged-in member.
            if (!ServicesCenter.HasLogon && ServicesCenter.CanAutoLogin)
            {
                ServicesCenter.AutoLogin(hwnd, null);
            }
            CheckUpdateRange range;
            if (immediately)
            {
                range = CheckUpdateRange.Manual;
            }
            else
            {
                range = CheckUpdateRange.AutoReady;
            }

            // The returned task runs the update check; the caller follows its result instead of
            // waiting here.
            var production = ServicesCenter.GetProduction(productionId);
            return production.CheckUpdate(range, userState);
        }

        #endregion

        #region ShowPurchaseForm

        /// <summary>
        /// 显示购买窗体
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="productionId"></param>
        /// <param name="purchaseId"></param>
        /// <returns></returns>
        public ModalResult ShowPurchaseForm(IntPtr hwnd, string productionId, string purchaseId)
        {
            ServicesCenter.CurrenProductionId = productionId; 
            // This overload permits trial and shows features, with no price type.
            return (ModalResult)Program.MainDispatcher.Invoke(DispatcherPriority.Normal, new ShowDialogProc6(ShowPurchaseFormWorker),
                hwnd, productionId, purchaseId, true, true, null);
        }

        public ModalResult ShowPurchaseForm(IntPtr hwnd, string productionId, string purchaseId, bool canTrail, bool showFeature)
        {
            ServicesCenter.CurrenProductionId = productionId; 
            return (ModalResult)Program.MainDispatcher.Invoke(DispatcherPriority.Normal, new ShowDialogProc6(ShowPurchaseFormWorker),
                hwnd, productionId, purchaseId, canTrail, showFeature, null);
        }

        public ModalResult ShowPurchaseForm(IntPtr hwnd, string productionId, string purchaseId, bool canTrail, bool showFeature,string priceType)
        {
            ServicesCenter.CurrenProductionId = productionId;
            return (ModalResult)Program.MainDispatcher.Invoke(DispatcherPriority.Normal, new ShowDialogProc6(ShowPurchaseFormWorker),
                hwnd, productionId, purchaseId, canTrail, showFeature, priceType);
        }

        private ModalResult ShowPurchaseFormWorker(IntPtr hwnd, string productionId, string purchaseId, bool canTrail, bool showFeature, string priceType)
        {
            IProduction production = ServicesCenter.GetProduction(productionId);
            // The form is disposed when the modal dialog closes, so its result must be read before
            // leaving the using block.
            using (PurchaseForm form = new PurchaseForm(production, purchaseId, canTrail, showFeature, priceType, PurchaseFormPage.FeaturePage))
            {
                Win32Window owner = new Win32Window(hwnd);
                form.owner = owner;
                return (ModalResult)form.ShowDialog(owner);
            }
        }

        #endregion

        #region ShowPurchaseHintForm
        /// <summary>
        /// 显示购买提示窗体
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="productionId"></param>
        /// <param name="purchaseId"></param>
        /// <returns></returns>
        public ModalResult ShowPurchaseHintForm(IntPtr hwnd, string productionId, string purchaseId)
        {
            ServicesCenter.CurrenProductionId = productionId;
            return (ModalResult)Program.MainDispatcher.Invoke(DispatcherPriority.Normal, new ShowDialogProc4(ShowPurchaseHintFormWorker),
                hwnd, productionId, purchaseId);
        }

        private ModalResult ShowPurchaseHintFormWorker(IntPtr hwnd, string productionId, object userState)
        {
            // The purchase id arrives as object, so it must be a string or null.
            string purchaseId = (string)userState;
            IProduction production = ServicesCenter.GetProduction(productionId);
            Win32Window owner = new Win32Window(hwnd);
            PurchaseHintForm.ShowSingleForm(production, purchaseId, owner);
            return ModalResult.None;
        }
        #endregion

        #region ShowStartPopForm
        /// <summary>
        /// 显示启动弹出框
        /// </summary>
        /// <param name="appid"></param>
        public void ShowStartPopForm(string appid)
        {
            // BeginInvoke queues the work and returns at once, so callers do not wait for the
            // licence load or the popup.
            Program.MainDispatcher.BeginInvoke(DispatcherPriority.Normal, new ShowDialogProc(ShowStartPopFormWorker), IntPtr.Zero, appid);
        }

        private ModalResult ShowStartPopFormWorker(IntPtr hwnd, string appid)
        {
            //等待Product相關數據加載

            if (ServicesCenter.HasLogon)
            {
                IMember member = ServicesCenter.CurrentMember;
                if (member.Licenses != null)
                {
                    // Blocks the dispatcher thread until licences load, so the popup's choice sees
                    // current licence data.
                    IAsyncTask task = member.Licenses.Load(SyncLoadKind.Load);
                    task.WaitDone();
                }
            }
            ServicesCenter.CurrenProductionId = appid;
            IProduction production = ServicesCenter.CurrenProduction;
            // An unknown appid shows nothing.
            if (production == null)
            {
                return ModalResult.None;
            }
            ServicesCenter.ActiveLanguage = production.Language;

            IPopUp popup = ServicesCenter.GetStartPopUp(true, appid);
            if (popup != null)
            {
                // The system bubble is stopped so it cannot show over the start popup.
                BubblePop.Instance.StopSystemPop();
                // The form is shown modelessly and not disposed here, so it stays open after the
                // worker returns.
                PurchaseForm purchase = new PurchaseForm(production, PurchaseFormPage.Activity);
                if (!string.IsNullOrEmpty(popup.TITLE))
                {
                    purchase.Text = popup.TITLE;
                }
                purchase.ShowInTaskbar = true;
                purchase.TopMost = true;
                purchase.Navigate(popup.URL);
            }
            return ModalResult.None;
        }
        #endregion

        #region ShowFeedBackForm

        /// <summary>
        /// 显示反馈窗体
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="productionId"></param>
        /// <returns></returns>
        public ModalResult ShowFeedBackForm(IntPtr hwnd, string productionId)
        {
            ServicesCenter.CurrenProductionId = productionId;
            return (ModalResult)Program.MainDispatcher.Invoke(DispatcherPriority.Normal, new ShowDialogProc(ShowFeedBackFormWorker), hwnd, productionId);
        }
        private ModalResult ShowFeedBackFormWorker(IntPtr hwnd, string productionId)
        {
            Win32Window window = new Win32Window(hwnd);

            using (FeedbackForm form = new Foundation.FeedbackForm())
            {
                return (ModalResult)form.ShowDialog(window);
            }
        }


        #endregion

        #region ShowLicensesForm
        /// <summary>
        /// 显示授权信息窗体
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="productionId"></param>
        /// <returns></returns>
        public ModalResult ShowLicensesForm(IntPtr hwnd, string productionId)
        {
            ServicesCenter.CurrenProductionId = productionId;
            return (ModalResult)Program.MainDispatcher.Invoke(DispatcherPriority.Normal, new ShowDialogProc(ShowLicensesFormWorker), hwnd, productionId);
        }
        #endregion

        #region ShowMemberForm
        /// <summary>
        /// 显示会员帐户窗体
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="productionId"></param>
        /// <returns></returns>
        public ModalResult ShowMemberForm(IntPtr hwnd, string productionId)
        {
            ServicesCenter.CurrenProductionId = productionId;
            // Member and licence requests open the same licence-state form.
            return (ModalResult)Program.MainDispatcher.Invoke(DispatcherPriority.Normal, new ShowDialogProc(ShowLicensesFormWorker), hwnd, productionId);
        }

        private ModalResult ShowLicensesFormWorker(IntPtr hwnd, string productionId)
        {
            Win32Window window = new Win32Window(hwnd);
            return (ModalResult)LicenseStateForm.ShowWAFMainForm(window, false);
        }
        #endregion

        #region ShowRecommendForm
        /// <summary>
        /// 显示推荐窗体
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="productionId"></param>
        /// <param name="recommondLocation"></param>
        /// <returns></returns>
        public ModalResult ShowRecommendForm(IntPtr hwnd, string productionId, string recommondLocation)
        {
            ServicesCenter.CurrenProductionId = productionId;

            return (ModalResult)Program.MainDispatcher.Invoke(DispatcherPriority.Normal, new ShowDialogProc4(ShowRecommendFormWorker),
                hwnd, productionId, recommondLocation);
        }

        private ModalResult ShowRecommendFormWorker(IntPtr hwnd, string productionId, object userState)
        {
            string recommondLocation = (string)userState;
            IProduction production = ServicesCenter.GetProduction(productionId);
            IProductRecommend recommend = production.Recommends.Find(recommondLocation);
            if (recommend != null)
            {
                Win32Window owner = new Win32Window(hwnd);
                // A recommendation with a positive width and height opens in a web window of that
                // size; otherwise it opens in the purchase form.
                if (recommend.Width > 0 && recommend.Height > 0)
                {
                    using (WebForm form = new Foundation.WebForm(recommend.Id, recommend.Title))
                    {
                        form.Size = new Size(recommend.Width, recommend.Height);
                        form.owner = owner;
                        form.Navigate(recommend.Url);
                        return (ModalResult)form.ShowDialog(owner);
                    }
                }
                else
                {
                    using (var form = new PurchaseForm(production, PurchaseFormPage.Recommend))
                    {
                        if (!string.IsNullOrEmpty(recommend.Title))
                        {
                            form.Text = recommend.Title;
                        }
                        form.Navigate(recommend.Url);
                        form.owner = owner;
                        return (ModalResult)form.ShowDialog(owner);
                    }
                }
            }
            else
            {
                return ModalResult.None;
            }
        }

        #endregion

        #region ActiveLanguage

        public string ActiveLanguage
        {
            get
            {

                return ServicesCenter.ActiveLanguage;
            }
            set
            {
                ServicesCenter.ActiveLanguage = value;
            }
        }
        #endregion

        #region ProductLogo
        public int ProductLogo
        {
            get { return ServicesCenter.ProductLogo; }
            set { ServicesCenter.ProductLogo = value; }
        }
        #endregion

        #region IsHandleFeatureShowing
        /// <summary>
        /// 设置是否接管featurewindow的显示权，is，当弹出框和featurewindow同时弹出的时候使用
        /// </summary>
        /// <param name="productionId"></param>
        /// <param name="ishandle"></param>
        public void IsHandleFeatureShowing(string productionId, bool ishandle)
        {
            ServicesCenter.IsHandleFeatureShowing(productionId, ishandle);
        }

        #endregion

        #region ShowOrderLicense
        /// <summary>
        /// 显示授权窗口
        /// </summary>
        public static void ShowOrderLicenseForm()
        {
            LicenseStateForm.ShowWAFMainForm(null, false);
        }
        #endregion

        #region Product apps
        /// <summary>
        /// The event helpers handed in by the connected product apps, each with its product's id;
        /// compared by reference only, as Equals on a proxy would be a call to its app.
        /// </summary>
        private static readonly List<KeyValuePair<WAF.RemotingEventHelper, string>> eventHelpers = new List<KeyValuePair<WAF.RemotingEventHelper, string>>();

        /// <summary>
        /// The member's events reach every connected product app.
        /// </summary>
        static WAFServices()
        {
            IMember member = MemberServices.CurrentMember;
            member.StatusChanged += delegate(object sender, AsyncTaskCompletedEventArgs e)
            {
                CallEventHelpers(null, delegate(WAF.RemotingEventHelper helper) { helper.OnMemberStatusChanged(sender, e); });
            };
            member.InfoChanged += delegate(object sender, EventArgs e)
            {
                CallEventHelpers(null, delegate(WAF.RemotingEventHelper helper) { helper.OnMemberInfoChanged(sender, e); });
            };
            member.LicenseChanged += delegate(object sender, EventArgs e)
            {
                CallEventHelpers(null, delegate(WAF.RemotingEventHelper helper) { helper.OnMemberLicenseChanged(sender, e); });
            };
        }

        /// <summary>
        /// Takes a product app's event helper (see WAF.Start). When the app's process ends, its
        /// helper goes, and the product's LastExit is raised once no app of it is left.
        /// </summary>
        /// <returns>The member, for the app's member and licence info.</returns>
        public IMember AddEventHelper(string productionId, RemotingObject eventHelper, int processId)
        {
            KeyValuePair<WAF.RemotingEventHelper, string> entry = new KeyValuePair<WAF.RemotingEventHelper, string>((WAF.RemotingEventHelper)eventHelper, productionId);
            lock (eventHelpers)
            {
                eventHelpers.Add(entry);
            }
            Process process = Process.GetProcessById(processId);
            process.EnableRaisingEvents = true;
            process.Exited += delegate
            {
                bool last;
                lock (eventHelpers)
                {
                    eventHelpers.RemoveAll(delegate(KeyValuePair<WAF.RemotingEventHelper, string> other) { return other.Key == entry.Key; });
                    last = !eventHelpers.Exists(delegate(KeyValuePair<WAF.RemotingEventHelper, string> other) { return string.Equals(other.Value, productionId, StringComparison.OrdinalIgnoreCase); });
                }
                Production production = (Production)ServicesCenter.GetProduction(productionId);
                if (last && production != null)
                {
                    Program.MainDispatcher.BeginInvoke(new Action(production.OnLastExit));
                }
            };
            return ServicesCenter.CurrentMember;
        }

        /// <summary>
        /// Calls the event helper of each connected app of the product (of every app when
        /// productionId is null); a helper whose call fails is dropped, as its app has gone.
        /// </summary>
        /// <returns>Whether an app was called.</returns>
        internal static bool CallEventHelpers(string productionId, Action<WAF.RemotingEventHelper> call)
        {
            List<KeyValuePair<WAF.RemotingEventHelper, string>> entries;
            lock (eventHelpers)
            {
                entries = new List<KeyValuePair<WAF.RemotingEventHelper, string>>(eventHelpers);
            }
            bool called = false;
            foreach (KeyValuePair<WAF.RemotingEventHelper, string> entry in entries)
            {
                if (productionId != null && !string.Equals(entry.Value, productionId, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                try
                {
                    call(entry.Key);
                    called = true;
                }
                catch (Exception e)
                {
                    Loger.Write("[WAFServices.CallEventHelpers] product app dropped", e);
                    lock (eventHelpers)
                    {
                        eventHelpers.RemoveAll(delegate(KeyValuePair<WAF.RemotingEventHelper, string> other) { return other.Key == entry.Key; });
                    }
                }
            }
            return called;
        }

        /// <summary>
        /// A load of the member's licences has completed: every connected app hears of it.
        /// </summary>
        internal static void OnLoadLicenseCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            CallEventHelpers(null, delegate(WAF.RemotingEventHelper helper) { helper.OnLoadLicenseCompleted(sender, e); });
        }
        #endregion

        #region Color
        private static Dictionary<string, Color> titleColors;

        /// <summary>
        /// Stores the title colour per product id; a later call for the same id replaces the
        /// earlier colour.
        /// </summary>
        public void SetColor(string productionId, Color color)
        {
            if (titleColors == null)
            {
                titleColors = new Dictionary<string, Color>();
            }
            if (titleColors.ContainsKey(productionId))
            {
                titleColors[productionId] = color;
            }
            else
            {
                titleColors.Add(productionId, color);
            }

        }
        public static Color GetColor(string productionId)
        {
            Color color;
            // Without a stored colour, or for a null or empty id, the default grey (89, 89, 89) is
            // returned.
            if (titleColors == null || string.IsNullOrEmpty(productionId) || titleColors.TryGetValue(productionId, out color) == false)
            {
                color = Color.FromArgb(89, 89, 89);
            }
            return color;
        }
        #endregion
    }
}
