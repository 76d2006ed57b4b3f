using System;
using System.Windows.Forms;
using System.Diagnostics;

#if !Standalone
using Syromex.AppFramework.Foundation;
using Syromex.AppFramework.Common;
using Syromex.AppFramework.Tasks;

using System.Collections.Generic;
using System.Drawing;
using Syromex.AppFramework.Infrastruct;

namespace Syromex.AppFramework.Services
{
    public partial class WAFServices : MarshalByRefLifetimeObject, IDisposable
    {
        public WAFServices()
        { }
        public string MemberId
        {
            set { }
        }

        public IAsyncTask AutoLogin(IntPtr hwnd, string productionId, bool immediately)
        {
            ServicesCenter.CurrenProductionId = productionId;

            IAsyncTask rtn = (IAsyncTask)Program.MainDispatcher.Invoke(WUL.Threading.DispatcherPriority.Normal,
                new ShowDialogProc2(ShowAutoLoginFormWorker), hwnd, new object[] { productionId, immediately });
            return rtn;
        }

        private static IAsyncTask ShowAutoLoginFormWorker(IntPtr hwnd, string productionId, bool immediately)
        {
            IWin32Window owner = new Win32Window(hwnd);
            return LoginForm.ShowAutoLoginForm(owner, immediately, productionId);
        }


        public ModalResult ShowLoginForm(IntPtr hwnd, string productionId)
        {
            ServicesCenter.CurrenProductionId = productionId;

            ModalResult rtn = (ModalResult)Program.MainDispatcher.Invoke(WUL.Threading.DispatcherPriority.Normal,
                 new ShowDialogProc(ShowLoginFormWorker), hwnd, new object[] { productionId });
            return rtn;
        }

        private ModalResult ShowLoginFormWorker(IntPtr hwnd, string productionId)
        {
            IWin32Window owner = new Win32Window(hwnd);
            return LoginForm.ShowLoginDialog(owner, LoginFormPage.Login, productionId, true);
        }

        public ModalResult ShowStartLoginForm(IntPtr hwnd, string productionId)
        {
            ServicesCenter.CurrenProductionId = productionId;

            NativeMethods.AllowSetForegroundWindow(-1);
            ModalResult rtn = (ModalResult)Program.MainDispatcher.Invoke(WUL.Threading.DispatcherPriority.Normal,
                new ShowDialogProc(ShowStartLoginFormWorker), hwnd, new object[] { productionId });
            return rtn;
        }

        private static ModalResult ShowStartLoginFormWorker(IntPtr hwnd, string productionId)
        {
            IWin32Window owner = new Win32Window(hwnd);
            return LoginForm.ShowLoginDialog(owner, LoginFormPage.StartLogin, productionId, true);
        }

        public ModalResult ShowRegisterForm(IntPtr hwnd, string productionId)
        {
            ServicesCenter.CurrenProductionId = productionId;
            ModalResult rtn = (ModalResult)Program.MainDispatcher.Invoke(WUL.Threading.DispatcherPriority.Normal,
                new ShowDialogProc(ShowRegisterFormWorker), hwnd, new object[] { productionId });
            return rtn;
        }

        private ModalResult ShowRegisterFormWorker(IntPtr hwnd, string productionId)
        {
            IWin32Window owner = new Win32Window(hwnd);
            return LoginForm.ShowLoginDialog(owner, LoginFormPage.Register, productionId, true);
        }

        public void LaunchProduction(string pid, int orderId)
        {
            OrderManager.LaunchProduction(pid, orderId);
        }

        public ModalResult ShowUpdateForm(IntPtr hwnd, string productionId, bool immediately)
        {
            ServicesCenter.CurrenProductionId = productionId;
            CheckUpdateRange range;
            if (immediately)
                range = CheckUpdateRange.Immediately;
            else
                range = CheckUpdateRange.Default;

            ModalResult rtn = (ModalResult)Program.MainDispatcher.Invoke(WUL.Threading.DispatcherPriority.Normal,
                 new ShowDialogProc5(DoShowUpdateFormWorker), hwnd, new object[] { productionId, immediately, range, false });
            return rtn;
        }

        private ModalResult DoShowUpdateFormWorker(IntPtr hwnd, string productionId, bool immediately, CheckUpdateRange range, bool noInstall)
        {
            if (!ServicesCenter.HasLogon)
            {
                if (ServicesCenter.CanAutoLogin)
                {ServicesCenter.AutoLogin(hwnd, null);}
            }
            return ModalResult.OK;
        }

        public IAsyncTask ShowAutoUpdateForm(IntPtr hwnd, string productionId, object userState, bool immediately)
        {
            ServicesCenter.CurrenProductionId = productionId;
            IAsyncTask rtn = (IAsyncTask)Program.MainDispatcher.Invoke(WUL.Threading.DispatcherPriority.Normal,
                 new ShowDialogProc3(DoShowAutoUpdateFormWorker), hwnd, new object[] { productionId, userState,immediately});
            return rtn;
        }

        private IAsyncTask DoShowAutoUpdateFormWorker(IntPtr hwnd, string productionId, object userState, bool immediately)
        {
            if (!ServicesCenter.HasLogon)
            {
                if (ServicesCenter.CanAutoLogin)
                    ServicesCenter.AutoLogin(hwnd, null);
            }

            CheckUpdateRange range;
            if (immediately)
                range = CheckUpdateRange.Immediately;
            else
                range = CheckUpdateRange.Default;

            IProduction prod = ServicesCenter.GetProduction(productionId);
            IAsyncTask rtn = prod.CheckUpdate(range, userState);
            return rtn;
        }

        public ModalResult ShowPurchaseForm(IntPtr hwnd, string productionId, string purchaseId)
        {
            ServicesCenter.CurrenProductionId = productionId;
            ModalResult rtn = (ModalResult)Program.MainDispatcher.Invoke(WUL.Threading.DispatcherPriority.Normal,
                new ShowDialogProc6(ShowPurchaseFormWorker), hwnd, new object[] { productionId, purchaseId, true, true, null });
            return rtn;
        }

        public ModalResult ShowPurchaseForm(IntPtr hwnd, string productionId, string purchaseId, bool canTrail, bool showFeature)
        {
            ServicesCenter.CurrenProductionId = productionId;
            ModalResult rtn = (ModalResult)Program.MainDispatcher.Invoke(WUL.Threading.DispatcherPriority.Normal,
                new ShowDialogProc6(ShowPurchaseFormWorker), hwnd, new object[] { productionId, purchaseId, canTrail, showFeature, null });
            return rtn;
        }

        public ModalResult ShowPurchaseForm(IntPtr hwnd, string productionId, string purchaseId, bool canTrail, bool showFeature, string priceType)
        {
            ServicesCenter.CurrenProductionId = productionId;
            ModalResult rtn = (ModalResult)Program.MainDispatcher.Invoke(WUL.Threading.DispatcherPriority.Normal,
                new ShowDialogProc6(ShowPurchaseFormWorker), hwnd, new object[] { productionId, purchaseId, canTrail, showFeature, priceType });
            return rtn;
        }


        private ModalResult ShowPurchaseFormWorker(IntPtr hwnd, string productionId, string purchaseId, bool canTrail, bool showFeature, string priceType)
        {
            string pur = purchaseId;

            IProduction prod = ServicesCenter.GetProduction(productionId);

            using (PurchaseForm form = new PurchaseForm(prod, pur, canTrail, showFeature, priceType, PurchaseFormPage.FeaturePage))
            {
                IWin32Window owner = new Win32Window(hwnd);
                form.owner = owner;
                return form.ShowDialog(owner);
            }
        }

        public ModalResult ShowPurchaseHintForm(IntPtr hwnd, string productionId, string purchaseId)
        {
            ServicesCenter.CurrenProductionId = productionId;
            ModalResult rtn = (ModalResult)Program.MainDispatcher.Invoke(WUL.Threading.DispatcherPriority.Normal,
                new ShowDialogProc4(ShowPurchaseHintFormWorker), hwnd, new object[] { productionId, purchaseId });
            return rtn;
        }

        private ModalResult ShowPurchaseHintFormWorker(IntPtr hwnd, string productionId, object userState)
        {
            string pur = (string)userState;

            IProduction prod = ServicesCenter.GetProduction(productionId);

            IWin32Window owner = new Win32Window(hwnd);
            PurchaseHintForm.ShowSingleForm(prod, pur, owner);
            return ModalResult.OK;
        }

        public void ShowStartPopForm(string appid)
        {
            Program.MainDispatcher.BeginInvoke(WUL.Threading.DispatcherPriority.Normal,
                 new ShowDialogProc(ShowStartPopFormWorker), IntPtr.Zero, new object[] { appid });
        }

        private ModalResult ShowStartPopFormWorker(IntPtr hwnd, string appid)
        {
            if (ServicesCenter.HasLogon)
            {
                IMember member = ServicesCenter.CurrentMember;
                if (member.Licenses != null)
                {
                    IAsyncTask task = member.Licenses.Load(SyncLoadKind.LoadFormServer, null);
                    task.WaitDone();
                }
            }

            ServicesCenter.CurrenProductionId = appid;
            IProduction prod = ServicesCenter.CurrenProduction;
            if (prod == null)
                return ModalResult.OK;


            ServicesCenter.ActiveLanguage = prod.Language;
            IPopUp pop = ServicesCenter.GetStartPopUp(true, appid);
            if (pop != null)
            {
                BubblePop.Instance.StopSystemPop();
                PurchaseForm form = new PurchaseForm(prod, PurchaseFormPage.Activity);
                if (!string.IsNullOrEmpty(pop.TITLE))
                    form.Text = pop.TITLE;

                form.ShowInTaskbar = true;
                form.TopMost = true;
                form.Navigate(pop.URL);               
            }

            return ModalResult.OK;
        }

        public ModalResult ShowFeedBackForm(IntPtr hwnd, string productionId)
        {
            ServicesCenter.CurrenProductionId = productionId;
            ModalResult rtn = (ModalResult)Program.MainDispatcher.Invoke(WUL.Threading.DispatcherPriority.Normal,
                new ShowDialogProc(ShowFeedBackFormWorker), hwnd, new object[] { productionId });
            return rtn;
        }

        private ModalResult ShowFeedBackFormWorker(IntPtr hwnd, string productionId)
        {
            IWin32Window owner = new Win32Window(hwnd);

            using (FeedbackForm form = new FeedbackForm())
            {
                return form.ShowDialog(owner);
            }
        }

        public ModalResult ShowLicensesForm(IntPtr hwnd, string productionId)
        {
            ServicesCenter.CurrenProductionId = productionId;
            ModalResult rtn = (ModalResult)Program.MainDispatcher.Invoke(WUL.Threading.DispatcherPriority.Normal,
                new ShowDialogProc(ShowLicensesFormWorker), hwnd, new object[] { productionId });
            return rtn;
        }

        public ModalResult ShowMemberForm(IntPtr hwnd, string productionId)
        {
            ServicesCenter.CurrenProductionId = productionId;
            ModalResult rtn = (ModalResult)Program.MainDispatcher.Invoke(WUL.Threading.DispatcherPriority.Normal,
                new ShowDialogProc(ShowLicensesFormWorker), hwnd, new object[] { productionId });
            return rtn;
        }
        private ModalResult ShowLicensesFormWorker(IntPtr hwnd, string productionId)
        {
            IWin32Window owner = new Win32Window(hwnd);
            return LicenseStateForm.ShowWAFMainForm(owner, false);
        }

        public ModalResult ShowRecommendForm(IntPtr hwnd, string productionId, string recommondLocation)
        {
            ServicesCenter.CurrenProductionId = productionId;
            ModalResult rtn = (ModalResult)Program.MainDispatcher.Invoke(WUL.Threading.DispatcherPriority.Normal,
                new ShowDialogProc4(ShowRecommendFormWorker), hwnd, new object[] { productionId, recommondLocation });
            return rtn;
        }

        private ModalResult ShowRecommendFormWorker(IntPtr hwnd, string productionId, object userState)
        {
            string location = (string)userState;
            IProduction prod = ServicesCenter.CurrenProduction;
            IProductRecommend pr = prod.Recommends.Find(location);

            if (pr != null)
            {
                IWin32Window owner = new Win32Window(hwnd);

                if (pr.Width > 0 && pr.Height > 0)
                {
                    using (WebForm form = new WebForm(pr.Id, pr.Title))
                    {
                        form.Size = new Size(pr.Width, pr.Height);
                        form.owner = owner;
                        form.Navigate(pr.Url);
                        return form.ShowDialog(owner);
                    }
                }
                else
                {
                    using (PurchaseForm form = new PurchaseForm(prod, PurchaseFormPage.Recommend))
                    {
                        if (!string.IsNullOrEmpty(pr.Title))
                            form.Text = pr.Title;
                        form.Navigate(pr.Url);
                        form.owner = owner;
                        return form.ShowDialog(owner);
                    }
                }
            }
            return ModalResult.OK;
        }

        public void IsHandleFeatureShowing(string productionId, bool ishandle)
        {
            ServicesCenter.IsHandleFeatureShowing(productionId, ishandle);
        }

        public static void ShowOrderLicenseForm()
        {
            LicenseStateForm.ShowWAFMainForm(null, false);
        }

        public string ActiveLanguage
        {
            get { return ServicesCenter.ActiveLanguage; }
            set { ServicesCenter.ActiveLanguage = value; }
        }

        public int ProductLogo
        {
            get { return ServicesCenter.ProductLogo; }
            set { ServicesCenter.ProductLogo = value; }
        }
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
            Color scolor;
            if (titleColors == null || string.IsNullOrEmpty(productionId) || !titleColors.TryGetValue(productionId,out scolor))
            {
                scolor = Color.FromArgb(89, 89, 89);
            }
            return scolor;
        }
    }    
}
#endif
