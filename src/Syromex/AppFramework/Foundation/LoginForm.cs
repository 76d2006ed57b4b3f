/*
 * Hosts the sign-in dialog: a caption bar with loading, back, settings and close controls over a
 * page control. Its login, register, third-party, processing, fail and success pages are created
 * lazily and switched by setting ActivePage. A static field tracks one live instance.
 * ShowLoginDialog replaces it with a new modal form, while ShowAutoLoginForm reuses or creates it,
 * optionally shows it modelessly and starts the login page's auto-login. The window procedure
 * turns the upper caption area into a drag region and hides the settings menu on clicks outside
 * it.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;
using WUL.Ctrls;
using WUL.Localization;

namespace Syromex.AppFramework.Foundation
{
    public class LoginForm : GHostForm
    {
        /// <summary>
        /// Caption colour while the window is active. The constructor sets it to Transparent, and
        /// WM_NCACTIVATE derives the inactive colour from it.
        /// </summary>
        Color color;
        /// <summary>
        /// Kept so that ShowLoginDialog can re-enable the window that owned a form it disposes.
        /// </summary>
        IWin32Window owner;
        LoginFormPage page;
        private bool isSwitchAccount;
        private string productionId;

        /// <summary>
        /// Disposes any live instance first, then re-enables that instance's owner if the owner
        /// still has a handle, then shows a new form modally. The using block disposes the new form
        /// on return, and OnDisposed then clears the static field.
        /// </summary>
        static internal DialogResult ShowLoginDialog(IWin32Window owner, LoginFormPage page, string productionId, bool isShowSettingButton=false)
        {
            if (loginForm != null && !loginForm.IsDisposed && !loginForm.Disposing)
            {
                IWin32Window previousOwner = loginForm.owner;
                loginForm.Dispose();

                if ((previousOwner != null) && (previousOwner.Handle != IntPtr.Zero))
                    IWin32WindowHelper.Enabled(previousOwner);
            }

            using (loginForm = new LoginForm(page, productionId, owner, isShowSettingButton))
            {
                return loginForm.ShowDialog(owner);
            }
        }

        internal LoginForm(LoginFormPage page, string productionId, IWin32Window owner, bool isShowSettingButton=false)
        {
            this.page = page;
            this.owner = owner;
            // Null or empty falls back to the current production id.
            if (string.IsNullOrEmpty(productionId))
            {
                this.productionId = ServicesCenter.CurrenProductionId;
            }
            else
            {
                this.productionId = productionId;
            }
            InitializeComponent();    
            // The caption label starts with the designer title and follows later changes through
            // OnTextChanged.
            this.lbTitle.Text = this.Text;
            this.Disposed += new EventHandler(OnDisposed);

            setMenu.ProxySettingClick += new EventHandler(OnProxySettingClick);

            color = this.panelCaption.BackColor = Color.Transparent;
            ShowPage(page);
        }

        protected override void OnShown(EventArgs e)
        {
            // Brings the form to the foreground before Shown handlers run.
            this.Activate();
            base.OnShown(e);
        }

        protected override void WndProc(ref Message m)
        {
            // Any mouse button press, release or double-click that reaches the form hides the
            // settings menu, unless the pointer is over the menu.
            if (m.Msg == Win32.WM_LBUTTONDOWN ||
                m.Msg == Win32.WM_LBUTTONUP ||
                m.Msg == Win32.WM_LBUTTONDBLCLK ||
                m.Msg == Win32.WM_RBUTTONDOWN ||
                m.Msg == Win32.WM_RBUTTONUP ||
                m.Msg == Win32.WM_RBUTTONDBLCLK ||
                m.Msg == Win32.WM_MBUTTONDOWN ||
                m.Msg == Win32.WM_MBUTTONUP ||
                m.Msg == Win32.WM_MBUTTONDBLCLK
                )
            {
                if (!setMenu.ClientRectangle.Contains(setMenu.PointToClient(Control.MousePosition)))
                { 
                    setMenu.Hide();
                }
            }

            // Default processing runs first so that its hit-test result can be inspected and
            // overridden below.
            base.WndProc(ref m);
                
            switch ((int)m.Msg)
            {
                case 132: //WM_NCHITTEST
                    // Result 1 is HTCLIENT and 2 is HTCAPTION. Pressable controls stay client.
                    // Other points in the top 48 pixels, excluding x 0 and the right 75 pixels,
                    // report caption, so dragging there moves the window. Example: at the 360
                    // client width, x from 1 to 284 with y under 48 is caption, while the close
                    // button at x 332 stays client.
                    if ((!DesignMode && (int)m.Result == 1) || (int)m.Result == 2)
                    {
                        // Point(int) takes x from the low 16 bits and y from the high 16 bits of
                        // the screen position packed in LParam.
                        Point pos = new Point(m.LParam.ToInt32());
                        pos = PointToClient(pos);
                        GControl control = GetControlAtPoint(pos);
                        if (control != null && control.Pressable)
                            m.Result = new IntPtr(1);
                        else
                        {
                            if (pos.X > 0 && pos.X < this.ClientSize.Width - 75 && pos.Y < 48)
                                m.Result = new IntPtr(2); //透过Click事件
                            else
                                m.Result = new IntPtr(1);
                        }
                    }
                    break;
                case 134: //WM_NCACTIVATE
                    // When active, NCActive picks the stored colour; when inactive, it uses that
                    // colour's RGB at alpha 190.
                    panelCaption.BackColor = NCActive ? color : Color.FromArgb(190, color);
                    break;
            }
        }

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            // Escape closes the form unless Ctrl or Alt is held. Closing a modal form with no
            // DialogResult set makes ShowDialog return Cancel.
            if ((e.KeyData & (Keys.Control | Keys.Alt)) == 0 && e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            lbTitle.Text = this.Text;
        }

        /// <summary>
        /// The single tracked instance, shared by ShowLoginDialog and ShowAutoLoginForm and cleared
        /// in OnDisposed.
        /// </summary>
        static LoginForm loginForm;
        private void OnDisposed(object sender, EventArgs e)
        {
            loginForm = null;
        }

        private void ShowPage(LoginFormPage page)
        {
            // StartLogin and Login both open the login page. Values other than these and Register
            // activate no page.
            switch (page)
            {
                case LoginFormPage.StartLogin:
                case LoginFormPage.Login:
                    ShowLogin(null);
                    break;
                case LoginFormPage.Register:
                    ShowRegister();
                    break;
            }
        }
        private void OnPageChanged(object sender, EventArgs e)
        {
            // The back button is shown only while the third-party page is active.
            if (this.contentPages.ActivePage == loginThirdPartyControl)
                IsThirdBack = true;
            else
                IsThirdBack = false;
        }

        internal void ShowThirdPartLogin(ThirdPartyLoginType loginType)
        {
            this.ThirdPartyControl.LoadLoginPage(loginType);
            this.contentPages.ActivePage = this.ThirdPartyControl;
        }

        internal void ShowLogin(string email = null)
        {
            // A null email keeps whatever the login page already holds.
            if (email != null) this.LoginPage.Email = email;
            this.contentPages.ActivePage = this.LoginPage;
            // Only for ja-JP is the title replaced; setting Text also updates lbTitle through
            // OnTextChanged. Other languages keep the current title.
            if (ServicesCenter.ActiveLanguage == "ja-JP")
            {
                this.Text = "サインインまたは製品登録";
            }
        }
        internal void ShowFail(int errCode, string msg)
        {
            this.LoginFailPage.SetError(errCode, msg);
            this.contentPages.ActivePage = this.LoginFailPage;
        }
        internal void ShowSuccess(IMember member)
        {
            SuccessPage.Member = member;
            this.contentPages.ActivePage = SuccessPage;
        }
        internal void ShowProcessing()
        {
            this.contentPages.ActivePage = this.ProcessingPage;
        }
        internal void ShowRegister()
        {
            this.contentPages.ActivePage = this.RegPage;
            if (ServicesCenter.ActiveLanguage == "ja-JP")
            {
                this.Text = "新規アカウントを作成";
            }
        }
        static internal IAsyncTask ShowAutoLoginForm(IWin32Window owner, bool immediately, string productionId)
        {
            // A live instance is reused as it is, so productionId and owner take effect only when
            // a new form is created here.
            if (loginForm == null || loginForm.IsDisposed || loginForm.Disposing)
                loginForm = new LoginForm(LoginFormPage.Login, productionId, owner);

            // Reading Handle forces the native window to be created even if the form is never
            // shown.
            _ = loginForm.Handle;//hand form

            // When immediately is false, the form stays hidden while auto-login runs.
            if (immediately)
                loginForm.Show(owner);

            return loginForm.AutoLogin(owner);
        }

        internal IAsyncTask AutoLogin(IWin32Window owner)
        {
            return LoginPage.AutoLogin(owner);
        }

        #region Click

        private void btnBack_Click(object sender, EventArgs e)
        {
            ShowLogin(null);
            IsLoading = false;
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnConfig_Click(object sender, EventArgs e)
        {
            // Toggles the menu. WndProc hides it again on a click elsewhere.
            setMenu.Visible = !setMenu.Visible;
        }

        public void OnProxySettingClick(object sender, EventArgs e)
        {
            // Opens the state form on its proxy settings page with this form as owner. The sender
            // passed by SettingMenuControl is ignored.
            LicenseStateForm.ShowLicenseStateForm(this, PageSwitchIndex.PAGE_PROXYSETTING);
        }

        #endregion

       

        LoginThirdPartyControl loginThirdPartyControl;
        LoginPage loginPage;
        RegisterPage registerPage;
        LoginProcessingPage loginProcessingPage;
        LoginFailPage loginFailPage;
        LoginSuccessPage loginSuccessPage;

        /// <summary>
        /// Each page property creates its page on first access, hidden, and adds it to
        /// contentPages. Showing the page is done by setting ActivePage.
        /// </summary>
        LoginThirdPartyControl ThirdPartyControl
        {
            get
            {
                if (loginThirdPartyControl == null)
                {
                    loginThirdPartyControl = new LoginThirdPartyControl();
                    loginThirdPartyControl.Visible = false;
                    contentPages.Pages.Add(loginThirdPartyControl);
                }
                return loginThirdPartyControl;
            }
        }

        LoginPage LoginPage
        {
            get
            {
                if (loginPage == null)
                {
                    // Receives the page value passed to the constructor.
                    loginPage = new LoginPage(page);
                    loginPage.Visible = false;
                    contentPages.Pages.Add(loginPage);
                }
                return loginPage;
            }
        }

        RegisterPage RegPage
        {
            get
            {
                if (registerPage == null)
                {
                    registerPage = new RegisterPage();
                    registerPage.Visible = false;
                    contentPages.Pages.Add(registerPage);
                }
                return registerPage;
            }
        }

        LoginProcessingPage ProcessingPage
        {
            get
            {
                if (loginProcessingPage == null)
                {
                    loginProcessingPage = new LoginProcessingPage();
                    loginProcessingPage.Visible = false;
                    contentPages.Pages.Add(loginProcessingPage);
                }
                return loginProcessingPage;
            }
        }

        LoginFailPage LoginFailPage
        {
            get
            {
                if (loginFailPage == null)
                {
                    loginFailPage = new LoginFailPage();
                    loginFailPage.Visible = false;
                    contentPages.Pages.Add(loginFailPage);
                }
                return loginFailPage;
            }
        }

        LoginSuccessPage SuccessPage
        {
            get
            {
                if (loginSuccessPage == null)
                {
                    loginSuccessPage = new LoginSuccessPage();
                    loginSuccessPage.Visible = false;
                    contentPages.Pages.Add(loginSuccessPage);
                }
                return loginSuccessPage;
            }
        }

        internal bool IsLoading
        {
            set
            {
                this.imgLoading.VisibleCore = value;
            }
        }
        internal bool IsThirdBack
        {
            set
            {
                this.btnBack.VisibleCore = value;
            }
        }

        internal bool IsSwitchAccount
        {
            get
            {
                return isSwitchAccount;
            }
        }
        internal string ProductionId
        {
            get
            {
                return productionId;
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private WUL.Ctrls.GPanel panelCaption;
        private WUL.Ctrls.GButton btnClose;
        private WUL.Ctrls.GLabel lbTitle;
        private WUL.Ctrls.GPageControl contentPages;
        private WUL.Ctrls.GButton btnBack;
        private WUL.Ctrls.GImage imgLoading;
        private WUL.Ctrls.GButton btnConfig;
        /// <summary>
        /// Settings menu overlay below the caption, hidden until btnConfig toggles it.
        /// </summary>
        private SettingMenuControl setMenu;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelCaption = new WUL.Ctrls.GPanel();
            this.btnClose = new WUL.Ctrls.GButton();
            this.lbTitle = new WUL.Ctrls.GLabel();
            this.btnBack = new WUL.Ctrls.GButton();
            this.imgLoading = new WUL.Ctrls.GImage();
            this.btnConfig = new WUL.Ctrls.GButton();
            this.contentPages = new WUL.Ctrls.GPageControl();
            this.setMenu = new Syromex.AppFramework.Foundation.SettingMenuControl();
            this.panelCaption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgLoading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contentPages)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCaption
            // 
            this.panelCaption.BackColor = System.Drawing.Color.FromArgb(83, 83, 83);
            this.panelCaption.GControls.Add(this.btnClose);
            this.panelCaption.GControls.Add(this.lbTitle);
            this.panelCaption.GControls.Add(this.btnBack);
            this.panelCaption.GControls.Add(this.imgLoading);
            this.panelCaption.GControls.Add(this.btnConfig);
            this.panelCaption.Location = new System.Drawing.Point(0, 0);
            this.panelCaption.Name = "panelCaption";
            this.panelCaption.Size = new System.Drawing.Size(360, 33);
            this.panelCaption.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.AutoSize = true;
            this.btnClose.BackgroundSkin = "";
            this.btnClose.GlyphSkin = "LogonSkinForm(6)";
            this.btnClose.Location = new System.Drawing.Point(332, 7);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(24, 24);
            this.btnClose.TabIndex = 1;
            this.btnClose.UseSysBackground = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbTitle.ForeColor = System.Drawing.Color.White;
            this.lbTitle.Location = new System.Drawing.Point(189, 8);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(0, 17);
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnBack
            // 
            this.btnBack.AutoSize = true;
            this.btnBack.BackgroundSkin = "";
            this.btnBack.GlyphSkin = "ButtonBack";
            this.btnBack.Location = new System.Drawing.Point(292, 7);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(18, 19);
            this.btnBack.UseSysBackground = false;
            this.btnBack.Visible = false;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // imgLoading
            // 
            this.imgLoading.Location = new System.Drawing.Point(15, 7);
            this.imgLoading.Name = "imgLoading";
            this.imgLoading.Size = new System.Drawing.Size(20, 19);
            this.imgLoading.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgLoading.SkinName = "LoadingSmall";
            this.imgLoading.Visible = false;
            // 
            // btnConfig
            // 
            this.btnConfig.AutoSize = true;
            this.btnConfig.BackgroundSkin = "";
            this.btnConfig.GlyphSkin = "ButtonSettings";
            this.btnConfig.Location = new System.Drawing.Point(312, 7);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(18, 19);
            this.btnConfig.TabIndex = 2;
            this.btnConfig.UseSysBackground = false;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // contentPages
            // 
            this.contentPages.BackColor = System.Drawing.Color.Transparent;
            this.contentPages.Location = new System.Drawing.Point(0, 32);
            this.contentPages.Name = "contentPages";
            this.contentPages.Size = new System.Drawing.Size(360, 480);
            this.contentPages.TabStop = true;
            this.contentPages.PageChanged += new System.EventHandler(this.OnPageChanged);
            // 
            // setMenu
            // 
            this.setMenu.BackgroundSkin = "SettingMenuControl";
            this.setMenu.Location = new System.Drawing.Point(196, 34);
            this.setMenu.Name = "setMenu";
            this.setMenu.Size = new System.Drawing.Size(150, 50);
            this.setMenu.TabStop = true;
            this.setMenu.Visible = false;
            // 
            // LoginForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(360, 512);
            this.CloseBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.FullSkin = true;
            this.GControls.Add(this.contentPages);
            this.GControls.Add(this.panelCaption);
            this.GControls.Add(this.setMenu);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.ShowInTaskbar = false;
            this.SkinName = "LogonSkinForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sign In Or Active";
            this.panelCaption.ResumeLayout(false);
            this.panelCaption.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgLoading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contentPages)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
