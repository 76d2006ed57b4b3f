/*
 * Hosts the in-app purchase window, which switches one page control among feature, web,
 * processing, result and error pages. Apart from the constructor's choice of start page, pages are
 * created lazily by their properties and selected by the navigation methods. A forced license
 * reload closes the form with OK once the purchase is authorized. Member-status and product-exit
 * events are subscribed in the constructor and removed in FormClosed. The static IsShow flag and
 * the static form field are shared by every instance.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using WUL.Ctrls;
using Syromex.AppFramework.Common;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;
using WUL.Forms;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Syromex.AppFramework.Foundation
{
    public partial class PurchaseForm : WAFMainForm
    {
        private const int WM_ACTIVATE = 0x000A;
        /// <summary>
        /// SWP_NOSIZE | SWP_NOMOVE, so the SetWindowPos calls below change only the z-order.
        /// </summary>
        private const uint TOPMOST_FLAGS = 0x0001 | 0x0002;

        #region 初始化代码
        protected override void Dispose(bool disposing)
        {
            // Clears the shared open flag even when the form is disposed without going through
            // FormClosed.
            IsShow = false;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.pageControl = new WUL.Ctrls.GPageControl();
            this.imgLoading = new WUL.Ctrls.GImage();
            ((System.ComponentModel.ISupportInitialize)(this.pageControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgLoading)).BeginInit();
            this.SuspendLayout();
            // 
            // pageControl
            // 
            this.pageControl.Location = new System.Drawing.Point(11, 47);
            this.pageControl.Margin = new System.Windows.Forms.Padding(0);
            this.pageControl.Name = "pageControl";
            this.pageControl.Size = new System.Drawing.Size(814, 504);
            this.pageControl.TabStop = true;
            this.pageControl.PageChanged += new System.EventHandler(this.pageControl_PageChanged);
            // 
            // imgLoading
            // 
            this.imgLoading.Location = new System.Drawing.Point(20, 23);
            this.imgLoading.Name = "imgLoading";
            this.imgLoading.Size = new System.Drawing.Size(20, 19);
            this.imgLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgLoading.SkinName = "LoadingSmall";
            this.imgLoading.TabIndex = 1;
            this.imgLoading.Visible = false;
            // 
            // PurchaseForm
            // 
            this.AppearTransition.AnimateType = WUL.Forms.WindowAnimateType.Disable;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(836, 563);
            this.GControls.Add(this.pageControl);
            this.GControls.Add(this.imgLoading);
            this.Name = "PurchaseForm";
            this.Padding = new System.Windows.Forms.Padding(0, 47, 0, 0);
            this.Text = "Purchase";
            this.Activated += new System.EventHandler(this.PurchaseForm_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PurchaseForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PurchaseForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pageControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgLoading)).EndInit();
            this.ResumeLayout(false);
        }
        
        #endregion 

        #region InApp属性方法
        /// <summary>
        /// 能否显示试用引导页
        /// </summary>
        internal bool CanTrail
        {
            get;
            private set;
        }
        /// <summary>
        /// 显示Buy引导页
        /// </summary>
        internal bool ShowFeature
        {
            get;
            private set;
        }
        /// <summary>
        /// 计价信息
        /// </summary>
        internal string PriceType
        {
            get;
            set;
        }
        #endregion


        #region InApp构造函数和方法
        /// <summary>
        /// Opens on the given page with an empty purchase id, no trial, no feature fallback and no
        /// price type.
        /// </summary>
        public PurchaseForm(IProduction production, PurchaseFormPage page)
            : this(production, string.Empty, false, false, null,page)
        {

        }
        public PurchaseForm(IProduction production, string purchaseId, bool canTrail = true, bool showFeature = true, string priceType = null, PurchaseFormPage page = PurchaseFormPage.FeaturePage)
        {
            // A blacklisted, logged-on member is warned and logged out before the form is built,
            // but only when it opens on the feature page.
            if (page == PurchaseFormPage.FeaturePage)
            {
                IMember member = ServicesCenter.CurrentMember;
                if ((member != null) && member.HasLogon && member.Blacklist)
                {
                    SkinMessageBox.Show(this, Languages.INF_Blacklist, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    member.Logout(null);
                }
            }

            if (page == PurchaseFormPage.Activity || page == PurchaseFormPage.Uninstall)
            {
                this.TopMost = true;
            }
            
            // Must run before the page is chosen below, because the FeaturePage getter reads
            // PurchaseId and production.
            PurchaseId = purchaseId;
            PurchaseHintForm.CloseForm(production, purchaseId);

            IsShowSettings = false;
            InitializeComponent();

            this.production = production;
            // production.Id is read here, so a null production throws at this point.
            productionId = production.Id;
            production.LastExit += OnProductExit;
            CanTrail = canTrail;
            ShowFeature = showFeature;
            PriceType = priceType;
            ServicesCenter.MemberStatusChanged += OnMemberStatusChanged;

            WBHelper.InitBrowser();
            IsShow = true;
            // Stored before WebPage is first read, because the WebPage getter passes this value to
            // the new page.
            this.page = page;
            if (page == PurchaseFormPage.FeaturePage)
            {
                pageControl.ActivePage = FeaturePage;
            }
            else
            {
                pageControl.ActivePage = WebPage;
            }
        }

        private void OnProductExit(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 取购买标识
        /// </summary>
        public string PurchaseId
        {
            get { return purchaseId; }
            // Keeps every comma-separated id in purchaseIds and the first as purchaseId; "a,b"
            // gives purchaseId "a", and an empty string gives one empty id. A null value throws.
            set
            {
                purchaseIds = value.Split(new char[] { ',' });
                purchaseId = purchaseIds[0];
            }
        }

        public void SetNumbers(string query)
        {
            numbers = QueryToIntArray(query);
        }

        public void SetLicense_ids(string query)
        {
            license_ids = QueryToIntArray(query);
        }

        /// <summary>
        /// Parses a comma list into ints, mapping each unparsable item to 1; "2,x,5" gives {2,1,5}.
        /// Null or empty input returns null rather than an empty array.
        /// </summary>
        private int[] QueryToIntArray(string query)
        {
            if (string.IsNullOrEmpty(query))
            {
                return null;
            }
            string[] strand = query.Split(new char[] { ',' });
            List<int> strs = new List<int>();
            foreach (string s in strand)
            {
                int n;
                if (int.TryParse(s, out n))
                {
                    strs.Add(n);
                }
                else
                {
                    strs.Add(1);
                }
            }
            return strs.ToArray();
        }

        public void Navigate(string urlString)
        {
            WebPage.Navigate(urlString);
        }

        internal bool IsLoading
        {
            set
            {
                // Shows or hides the small loading image; there is no getter.
                imgLoading.VisibleCore = value;
            }
        }

        internal void WebPageLoadingFinish()
        {
        }
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Re-enables the previously shown purchase form if it still exists, then records this
            // one as the shared current form.
            if (form != null && !form.IsDisposed && !form.Disposing)
            {
                IWin32WindowHelper.Enabled(form);
            }
            form = this;
            // Activity and Uninstall windows are forced above all others, and so is the embedded
            // browser's container window when the web page has a browser.
            if (page == PurchaseFormPage.Activity || page == PurchaseFormPage.Uninstall)
            {
                Win32NativeMethods.SetWindowPos(new HandleRef(null, this.Handle), Win32NativeMethods.HWND_TOPMOST, 0, 0, 0, 0, TOPMOST_FLAGS);
                if (webPage != null && webPage.webBrowser != null)
                {
                    Win32NativeMethods.SetWindowPos(new HandleRef(null, webPage.webBrowser.ContainerHandle), Win32NativeMethods.HWND_TOPMOST, 0, 0, 0, 0, TOPMOST_FLAGS);
                }
            }
        }

        private void OnMemberStatusChanged(object sender, AsyncTaskCompletedEventArgs e)
        {
            // The event can be raised after disposal, so the handler is skipped then; otherwise it
            // runs through SafeInvoke.
            if (!IsDisposed && !Disposing)
            {
                SafeInvoke(new AsyncTaskCompletedEventHandler(OnSafeMemberStatusChanged), sender, e);
            }
        }

        private void OnSafeMemberStatusChanged(object sender, AsyncTaskCompletedEventArgs e)
        {
            // Does nothing until the feature page exists; then it updates the sign-in link and
            // rechecks the license only while that page is visible.
            if (featurePage != null)
            {
                featurePage.ShowLinkSignin = !ServicesCenter.HasLogon;
                if (pageControl.ActivePage == featurePage)
                {
                    CheckLicense();
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            // On every WM_ACTIVATE, a disabled form re-enables itself and, when a browser exists,
            // also re-enables a top-level window found by that class name with an empty title.
            // Lookup errors are swallowed, and the message always reaches the base.
            if (m.Msg == WM_ACTIVATE)
            {
                Win32Window form = new Win32Window(Handle);
                if (!IWin32WindowHelper.IsEnabled(form))
                {
                    if (!IsDisposed && !Disposing)
                    {
                        IWin32WindowHelper.Enabled(form);
                        if (webPage != null && webPage.webBrowser != null)
                        {
                            try
                            {
                                IntPtr ptr = Win32NativeMethods.FindWindow("WindowsForms10.Window.8.app.0.11c7a8c", "");
                                if (ptr != IntPtr.Zero)
                                {
                                    Win32Window form2 = new Win32Window(ptr);
                                    if (!IWin32WindowHelper.IsEnabled(form2))
                                    {
                                        IWin32WindowHelper.Enabled(form2);
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            base.WndProc(ref m);
        }

        #endregion

        #region InApp事件
        private void PurchaseForm_Activated(object sender, EventArgs e)
        {
            // Each activation rechecks the payment status, which does nothing unless the result
            // page has been created.
            CheckPayResult();
        }

        private void PurchaseForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // On the feature or result page, a user close first rechecks payment, and an unset
            // DialogResult becomes Cancel.
            if (pageControl.ActivePage == featurePage || pageControl.ActivePage == resultPage)
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    CheckPayResult();
                }
                if (DialogResult == DialogResult.None)
                {
                    DialogResult = DialogResult.Cancel;
                }
            }
            else if (pageControl.ActivePage == webPage)
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    // From the web page, a user close returns to the feature page and cancels the
                    // close when ShowFeature is set; otherwise the form closes.
                    if (ShowFeature)
                    {
                        pageControl.ActivePage = FeaturePage;
                        e.Cancel = true;
                    }
                }
            }

            // A close that goes ahead hands focus back to the owner window and hides the form
            // before it is destroyed.
            if (!e.Cancel)
            {
                if (owner != null)
                {
                    Win32NativeMethods.SetForegroundWindow(new HandleRef(owner, owner.Handle));
                }
                Hide();
            }
        }

        private void PurchaseForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Undoes the two subscriptions made in the constructor, so that a closed form no
            // longer receives member or product events.
            ServicesCenter.MemberStatusChanged -= OnMemberStatusChanged;
            IsShow = false;
            production.LastExit -= OnProductExit;
        }

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            // Only Ctrl and Alt are masked, so both Escape and Shift+Escape close the form.
            if ((e.KeyData & (Keys.Control | Keys.Alt)) == 0)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
            }
        }
        #endregion

        #region 页面操作方法

        internal void ShowResult(IBuyOrder buyOrder, IInAppPurchaseOption purchaseOption, IInAppPurchase purchasePoint, PayWay payWay, bool isSuccess)
        {
            // The order parameters are stored before the page is shown.
            ResultPage.SetBuyParmas(buyOrder, purchaseOption, purchasePoint, payWay, isSuccess);
            pageControl.ActivePage = ResultPage;
        }

        internal void ShowResult()
        {
            pageControl.ActivePage = ResultPage;
        }

        internal void ShowFeaturePage()
        {
            // Checked before the property below can create the page, so LoadPurchasePoint runs
            // only on a feature page that already existed.
            bool load = featurePage != null;
            pageControl.ActivePage = FeaturePage;
            if (load)
            {
                FeaturePage.LoadPurchasePoint();
            }
        }

        internal void ShowProcessing()
        {
            pageControl.ActivePage = ProcessingPage;
        }

        internal void ReLoadPurchasePage()
        {
            // The license check is asynchronous, so the purchase points reload without waiting for
            // it; the page switch happens only when ShowFeature is set.
            CheckLicense();
            FeaturePage.LoadPurchasePoint();
            if (ShowFeature)
            {
                pageControl.ActivePage = FeaturePage;
            }
        }

        /// <summary>
        /// 检查Licence
        /// </summary>
        public void CheckLicense()
        {
            // Does nothing when logged out. Each call attaches a new Completed handler to the
            // returned task.
            if (ServicesCenter.HasLogon)
            {
                IAsyncTask task = production.Licenses.Load(SyncLoadKind.Force);
                if (task != null)
                {
                    task.Completed += task_Completed;
                }
            }
        }

        private void task_Completed(object sender, AsyncTaskCompletedEventArgs e)
        {
            SafeInvoke(new AsyncTaskCompletedEventHandler(OnSafeCompleted), sender, e);
        }

        private void OnSafeCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            // Only a successful load is acted on: the license for the first purchase id must exist
            // and check OK, and then the form closes with DialogResult.OK.
            if (e.Status == TaskCompletedStatus.Success)
            {
                IInAppPurchaseLicense license = production.Licenses[purchaseId];
                if ((license != null) && (license.Check() == AuthorizationStatus.OK))
                {
                    DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Creates the result page on first access, hidden, and adds it to the page control; later
        /// reads return the same instance.
        /// </summary>
        private PurchaseResultPage ResultPage
        {
            get
            {
                if (resultPage == null)
                {
                    resultPage = new PurchaseResultPage();
                    resultPage.Visible = false;
                    pageControl.Pages.Add(resultPage);
                }
                return resultPage;
            }
        }

        /// <summary>
        /// Created lazily in the same way as ResultPage.
        /// </summary>
        private PurchaseProcessingPage ProcessingPage
        {
            get
            {
                if (processingPage == null)
                {
                    processingPage = new PurchaseProcessingPage();
                    processingPage.Visible = false;
                    pageControl.Pages.Add(processingPage);
                }
                return processingPage;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Cancel is set before closing, so FormClosing keeps it rather than substituting its
            // own default.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        #region 业务方法
        /// <summary>
        /// Failures from the result page are logged and not rethrown, because this runs from
        /// Activated and FormClosing.
        /// </summary>
        internal void CheckPayResult(object userState = null)
        {
            if (resultPage != null)
            {
                try
                {
                    resultPage.CheckPayResult(userState);
                }
                catch (Exception er)
                {
                    Loger.Write("PurchaseForm.CheckPayResult Error", er);
                }
            }
        }

        internal bool CheckUserIsLogin(LoginFormPage loginType)
        {
            // Returns true when already logged on; otherwise it returns true only if the modal
            // login dialog ends with OK.
            if (ServicesCenter.HasLogon)
            {
                return true;
            }

            DialogResult dr = LoginForm.ShowLoginDialog(this, loginType, productionId, false);
            if (dr == DialogResult.OK)
            {
                return true;
            }

            return false;
        }

        internal void ShowError(int errCode, string msg)
        {
            ErrorPage.SetError(errCode, msg);
            pageControl.ActivePage = ErrorPage;
        }
        #endregion

        /// <summary>
        /// Keeps the order, loads its cart URL in the web page, and primes the result page with
        /// isSuccess false so that a later payment check has the order details.
        /// </summary>
        internal void Navigate(IBuyOrder buyOrder, IInAppPurchaseOption purchaseOption, IInAppPurchase purchasePoint, PayWay payWay, string Entrance)
        {
            this.buyOrder = buyOrder;
            WebPage.Navigate(buyOrder.CartUrl);
            pageControl.ActivePage = WebPage;
            ResultPage.SetBuyParmas(buyOrder, purchaseOption, purchasePoint, payWay, false);
        }
        public void Buy(AsyncTaskCompletedEventHandler handle, PayWay payWay, object userState)
        {
            // Without an existing feature page nothing happens, and the handler is never called.
            if (featurePage != null)
            {
                featurePage.Buy(handle, payWay, userState);
            }
        }

        internal void OpenPayUrl()
        {
            ResultPage.OpenPayUrl();
            // Blocks the UI thread for one second between opening the pay URL and showing the
            // result page.
            System.Threading.Thread.Sleep(1000);
            pageControl.ActivePage = ResultPage;
        }

        #region 成员变量
        private System.ComponentModel.IContainer components;
        private WUL.Ctrls.GPageControl pageControl;
        private WUL.Ctrls.GImage imgLoading;
        private PurchaseResultPage resultPage;
        private PurchaseProcessingPage processingPage;
        private PurchaseErrorPage errorPage;
        private PurchaseFeaturePage featurePage;
        private PurchaseWebPage webPage;
        internal string productionId;
        private string purchaseId;
        /// <summary>
        /// Every id from the PurchaseId setter; purchaseId holds only the first.
        /// </summary>
        internal string[] purchaseIds;
        /// <summary>
        /// Shared by all instances: set in the constructor and cleared on close or dispose.
        /// </summary>
        internal static bool IsShow = false;
        /// <summary>
        /// The last shown purchase form, re-enabled by the next one in OnShown.
        /// </summary>
        private static PurchaseForm form;
        internal PurchaseFormPage page = PurchaseFormPage.FeaturePage;
        internal int license_id;
        internal Win32Window owner;
        internal bool isSubmitPopupData;
        internal int[] numbers;
        internal int[] license_ids;
        #endregion
        #region  成员控件

        private PurchaseErrorPage ErrorPage
        {
            get
            {
                if (errorPage == null)
                {
                    errorPage = new PurchaseErrorPage();
                    errorPage.Visible = false;
                    pageControl.Pages.Add(errorPage);
                }
                return errorPage;
            }
        }

        
        
        private PurchaseFeaturePage FeaturePage
        {
            get
            {
                if (featurePage == null)
                {
                    // A null PurchaseId is passed as an empty string; the sign-in link shows only
                    // when logged out.
                    featurePage = new PurchaseFeaturePage(production, null == PurchaseId ? "" : PurchaseId);
                    featurePage.Visible = false;
                    featurePage.ShowLinkSignin = !ServicesCenter.HasLogon;
                    pageControl.Pages.Add(featurePage);
                }
                return featurePage;
            }
        }

        private PurchaseWebPage WebPage
        {
            get
            {
                if (webPage == null)
                {
                    webPage = new PurchaseWebPage(page);
                    webPage.Visible = false;
                    // Hooked once at creation, so the Activity and Uninstall flows can show the
                    // form after the first document loads.
                    webPage.DocumentCompleted += webPage_DocumentCompleted;
                    pageControl.Pages.Add(webPage);
                }
                return webPage;
            }
        }

        void webPage_DocumentCompleted(object sender, EventArgs e)
        {
            if (page == PurchaseFormPage.Uninstall || page == PurchaseFormPage.Activity)
            {
                // Shows and activates a still-hidden, undisposed form as topmost; if the form is
                // already visible, nothing changes.
                if (!Visible && !Disposing && !IsDisposed)
                {
                    this.TopMost = true;
                    Show();
                    Activate();
                }
            }
        }

        #endregion

        private void pageControl_PageChanged(object sender, EventArgs e)
        {
            // Leaving the web page clears its cache; the field test keeps a page switch from
            // creating a web page that never existed.
            if (pageControl.ActivePage != webPage && webPage != null)
            {
                WebPage.ClearCache();
            }
        }

    }
}
