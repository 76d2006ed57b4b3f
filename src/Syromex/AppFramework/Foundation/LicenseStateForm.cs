/*
 * Hosts the account, license, profile, password and proxy-setting pages in a single modal dialog,
 * opened through the two static Show methods. Only one dialog is tracked, in the static instance
 * field: each Show call disposes any live previous dialog and hands that dialog's owner back to
 * IWin32WindowHelper.Enabled before it opens a new one. Pages are created lazily by their
 * properties the first time they are activated. Every page raises PageIndex_Switch with a
 * PageSwitchIndex value as the sender, and statusPage_PageIndex_Switch then sets the active page,
 * the Back button and the window title. The context menu cmcMenu is hidden on outside clicks and
 * when the form is deactivated.
 */
namespace Syromex.AppFramework.Foundation
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Syromex.AppFramework.Tasks;
	using WUL.Ctrls;
	using Syromex.AppFramework.Services;
	public class LicenseStateForm : WAFMainForm
	{
		/// <summary>
		/// Win32 message number of WM_ENABLE, which WndProc watches for.
		/// </summary>
		const int WM_ENABLE = 0x000A;

		/// <summary>
		/// The window passed to the Show call; it is kept so that a later Show call can hand it to
		/// IWin32WindowHelper.Enabled after disposing this dialog.
		/// </summary>
		private IWin32Window owner;
		/// <summary>
		/// The dialog currently tracked. After ShowDialog returns, the using block disposes it, so
		/// the reference can point to a disposed form; the IsDisposed and Disposing checks skip it
		/// in that case.
		/// </summary>
		static LicenseStateForm instance = null;
		/// <summary>
		/// Read once in OnShown to decide whether the account page opens its news view.
		/// </summary>
		bool showNews = false;

		/// <summary>
		/// True only when the current production is customized and its Sku equals "sku-ween",
		/// ignoring case. When true, "license" navigation goes to StatusPage instead of
		/// AccountPage.
		/// </summary>
		internal bool IsCustomized = false;

		/// <summary>
		/// Set only for PAGE_PROXYSETTING; LicenseStateForm_Load reads it to set the
		/// network-setting title.
		/// </summary>
		bool isShowSettingsPage = false;

		/// <summary>
		/// Opens the dialog with the parameterless constructor, which shows StatusPage or
		/// AccountPage. It returns only after the modal loop ends.
		/// </summary>
		public static DialogResult ShowWAFMainForm(IWin32Window owner, bool showNews = false)
		{
			// A previous dialog that is still alive is disposed first. ShowDialog disables its
			// owner while it runs, so that owner is then passed to IWin32WindowHelper.Enabled.
			if (instance != null && !instance.IsDisposed && !instance.Disposing)
			{
				IWin32Window oldOwner = instance.owner;
				instance.Dispose();
				IWin32WindowHelper.Enabled(oldOwner);
			}

			using (instance = new LicenseStateForm())
			{
				instance.owner = owner;
				instance.showNews = showNews;
				return instance.ShowDialog(owner);
			}
		}

		/// <summary>
		/// Opens the dialog on a chosen page. This path alone subscribes to Disposed, which clears
		/// instance when the form is disposed.
		/// </summary>
		internal static DialogResult ShowLicenseStateForm(IWin32Window owner, PageSwitchIndex index)
		{
			if (instance != null && !instance.IsDisposed && !instance.Disposing)
			{
				IWin32Window oldOwner = instance.owner;
				instance.Dispose();

				// The old owner is passed on only when it has a non-zero window handle.
				if (oldOwner.Handle != IntPtr.Zero)
				{
					IWin32WindowHelper.Enabled(oldOwner);
				}
			}

			using (instance = new LicenseStateForm(owner, index))
			{
				instance.showNews = false;
				return instance.ShowDialog(owner);
			}
		}

		/// <summary>
		/// Selects the first page and the title from pageIndex. Reading a page property creates
		/// that page and adds it to pageControl.
		/// </summary>
		private LicenseStateForm(IWin32Window owner, PageSwitchIndex pageIndex)
		{
			InitializeComponent();
			#region Pin to LicenseStateForm
			this.SettingClick += new EventHandler(LicenseStateForm_SettingClick);
			this.Disposed += new EventHandler(LicenseStateForm_Disposed);
			var production = ServicesCenter.CurrenProduction;
			// Comparison is ordinal and case-insensitive, so "SKU-WEEN" matches as well.
			this.IsCustomized = production.IsCustomized && String.Equals(production.Sku, "sku-ween", StringComparison.OrdinalIgnoreCase);

			if (pageIndex == PageSwitchIndex.PAGE_PROXYSETTING)
			{
				isShowSettingsPage = true;
				this.pageControl.ActivePage = this.ProxySettingPage;
				// The proxy page is reached directly here, so the settings button that toggles
				// cmcMenu is hidden.
				this.btnSettings.Visible = false;
			}
			else if (pageIndex == PageSwitchIndex.PAGE_LICENSE)
			{
				if (this.IsCustomized)
				{
					this.pageControl.ActivePage = StatusPage;
				}
				else
				{
					this.pageControl.ActivePage = AccountPage;
				}
				this.Text = Languages.INF_MYACCOUNT;
			}
			else if (pageIndex == PageSwitchIndex.PAGE_EDITPROFILE)
			{
				this.pageControl.ActivePage = ProfilePage;
				this.Text = Languages.INF_EDITPROFILE;
			}
			else if (pageIndex == PageSwitchIndex.PAGE_CHANGEPASSWORD)
			{
				this.pageControl.ActivePage = ChangePasswdPage;
				this.Text = Languages.INF_CHANGEPASSWORD;
			}
			#endregion

			this.owner = owner;
			// The handler goes through SafeInvoke to OnSafeMemberStatusChanged. The menu's items
			// share the page-switch handler, so they must also pass a PageSwitchIndex as the
			// sender.
			ServicesCenter.MemberStatusChanged += new AsyncTaskCompletedEventHandler(OnMemberStatusChanged);
			cmcMenu.ChangePasswordClick += new EventHandler(statusPage_PageIndex_Switch);
			cmcMenu.ProxySettingClick += new EventHandler(statusPage_PageIndex_Switch);
		}

		private LicenseStateForm()
		{
			InitializeComponent();
			#region Pin to LicenseStateForm
			this.SettingClick += new EventHandler(LicenseStateForm_SettingClick);
			var production = ServicesCenter.CurrenProduction;

			this.IsCustomized = production.IsCustomized && String.Equals(production.Sku, "sku-ween", StringComparison.OrdinalIgnoreCase);
			if (this.IsCustomized)
			{
				this.pageControl.ActivePage = this.StatusPage;
			}
			else
			{
				this.pageControl.ActivePage = this.AccountPage;
			}
			#endregion

			ServicesCenter.MemberStatusChanged += new AsyncTaskCompletedEventHandler(OnMemberStatusChanged);
			cmcMenu.ChangePasswordClick += new EventHandler(statusPage_PageIndex_Switch);
			cmcMenu.ProxySettingClick += new EventHandler(statusPage_PageIndex_Switch);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
		}

		/// <summary>
		/// A mouse button message whose cursor position lies outside cmcMenu's client rectangle
		/// hides the menu. Every message, including WM_ENABLE, is still passed to base.WndProc
		/// afterwards.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			// if send mouse message when cursor is in context menu
			if (m.Msg == Win32.WM_LBUTTONDOWN
				|| m.Msg == Win32.WM_LBUTTONUP
				|| m.Msg == Win32.WM_LBUTTONDBLCLK
				|| m.Msg == Win32.WM_RBUTTONDOWN
				|| m.Msg == Win32.WM_RBUTTONUP
				|| m.Msg == Win32.WM_RBUTTONDBLCLK
				|| m.Msg == Win32.WM_MBUTTONDOWN
				|| m.Msg == Win32.WM_MBUTTONUP
				|| m.Msg == Win32.WM_MBUTTONDBLCLK)
			{
				// hide context menu
				if (!this.cmcMenu.ClientRectangle.Contains(this.cmcMenu.PointToClient(Cursor.Position)))
					this.cmcMenu.Hide();
			}

			if (m.Msg == WM_ENABLE)
			{
				// Each WM_ENABLE received by this form passes the form itself to
				// IWin32WindowHelper.Enabled.
				IWin32WindowHelper.Enabled(this);
			}

			base.WndProc(ref m);
		}

		void OnMemberStatusChanged(object sender, AsyncTaskCompletedEventArgs e)
		{
			this.SafeInvoke(new AsyncTaskCompletedEventHandler(OnSafeMemberStatusChanged), sender, e);
		}

		void OnSafeMemberStatusChanged(object sender, AsyncTaskCompletedEventArgs e)
		{
		}

		/// <summary>
		/// Runs after the form is first displayed. With showNews set, it reads AccountPage, which
		/// creates that page if no earlier step did.
		/// </summary>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			if (this.showNews == true)
			{
				this.AccountPage.ShowMoreNews();
			}
		}

		/// <summary>
		/// Central navigation handler. sender must be a boxed PageSwitchIndex, otherwise the cast
		/// throws InvalidCastException. Back is hidden first and shown again for every target
		/// except license and change-password-success. For example, PAGE_EDITPROFILEFAIL shows
		/// Back, activates ProfileFailPage and, through the final else branch, sets the
		/// edit-profile title.
		/// </summary>
		void statusPage_PageIndex_Switch(object sender, EventArgs e)
		{
			this.btnBack.Visible = false;
			var pageIndex = (PageSwitchIndex)sender;
			if (pageIndex == PageSwitchIndex.PAGE_EDITPROFILE)
			{
				this.btnBack.Visible = true;
				this.pageControl.ActivePage = ProfilePage;
			}
			else if (pageIndex == PageSwitchIndex.PAGE_LICENSE)
			{
				if (this.IsCustomized)
				{
					this.pageControl.ActivePage = StatusPage;
				}
				else
				{
					this.pageControl.ActivePage = AccountPage;
				}
			}
			else if (pageIndex == PageSwitchIndex.PAGE_EDITPROFILESUCCESS)
			{
				this.btnBack.Visible = true;
				this.pageControl.ActivePage = ProfileSuccessPage;
			}
			else if (pageIndex == PageSwitchIndex.PAGE_EDITPROFILEFAIL)
			{
				this.btnBack.Visible = true;
				this.pageControl.ActivePage = ProfileFailPage;
			}
			else if (pageIndex == PageSwitchIndex.PAGE_CHANGEPASSWORD)
			{
				this.btnBack.Visible = true;
				this.pageControl.ActivePage = ChangePasswdPage;
			}
			else if (pageIndex == PageSwitchIndex.PAGE_CHANGEPASSWORDSUCCESS)
			{
				this.pageControl.ActivePage = ChangePasswdSuccessPage;
			}
			else if (pageIndex == PageSwitchIndex.PAGE_PROXYSETTING)
			{
				this.btnBack.Visible = true;
				this.pageControl.ActivePage = ProxySettingPage;
			}

			if (pageIndex == PageSwitchIndex.PAGE_LICENSE)
			{
				this.Text = Languages.INF_MYACCOUNT;
			}
			else if (pageIndex == PageSwitchIndex.PAGE_CHANGEPASSWORD || pageIndex == PageSwitchIndex.PAGE_CHANGEPASSWORDSUCCESS)
			{
				this.Text = Languages.INF_CHANGEPASSWORD;
			}
			else if (pageIndex == PageSwitchIndex.PAGE_PROXYSETTING)
			{
				this.Text = Languages.INF_NetworkSetting;
			}
			else
			{
				this.Text = Languages.INF_EDITPROFILE;
			}
		}

		/// <summary>
		/// Lets the profile success and fail pages close the whole dialog.
		/// </summary>
		void License_WsFormClose(object sender, EventArgs e)
		{
			this.Close();
		}

		#region Page
		/// <summary>
		/// Every page property below follows the same pattern: the page is created hidden on first
		/// read, its PageIndex_Switch is wired to statusPage_PageIndex_Switch, and it is appended
		/// to pageControl.Pages. The order of the pages therefore follows the order in which they
		/// are first read.
		/// </summary>
		UserAccountPage accountPage = null;
		UserAccountPage AccountPage
		{
			get
			{
				if (accountPage == null)
				{
					accountPage = new UserAccountPage();
					accountPage.Visible = false;
					accountPage.PageIndex_Switch += new EventHandler(statusPage_PageIndex_Switch);
					this.pageControl.Pages.Add(accountPage);
				}
				return accountPage;
			}
		}

		LicenseStatusPage statusPage = null;
		LicenseStatusPage StatusPage
		{
			get
			{
				if (statusPage == null)
				{
					statusPage = new LicenseStatusPage();
					statusPage.Visible = false;
					statusPage.PageIndex_Switch += new EventHandler(statusPage_PageIndex_Switch);
					this.pageControl.Pages.Add(statusPage);
				}
				return statusPage;
			}
		}

		EditProfilePage profilePage = null;
		EditProfilePage ProfilePage
		{
			get
			{
				if (profilePage == null)
				{
					profilePage = new EditProfilePage();
					profilePage.Visible = false;
					profilePage.PageIndex_Switch += new EventHandler(statusPage_PageIndex_Switch);
					this.pageControl.Pages.Add(profilePage);
				}
				return profilePage;
			}
		}

		EditProfileSuccessPage profileSuccessPage = null;
		EditProfileSuccessPage ProfileSuccessPage
		{
			get
			{
				if (profileSuccessPage == null)
				{
					profileSuccessPage = new EditProfileSuccessPage();
					profileSuccessPage.Visible = false;
					profileSuccessPage.PageIndex_Switch += new EventHandler(statusPage_PageIndex_Switch);
					// Only the two profile result pages can also close the form.
					profileSuccessPage.WsFormClose += new EventHandler(License_WsFormClose);
					this.pageControl.Pages.Add(profileSuccessPage);
				}
				return profileSuccessPage;
			}
		}

		EditProfileFailPage profileFailPage = null;
		EditProfileFailPage ProfileFailPage
		{
			get
			{
				if (profileFailPage == null)
				{
					profileFailPage = new EditProfileFailPage();
					profileFailPage.Visible = false;
					profileFailPage.PageIndex_Switch += new EventHandler(statusPage_PageIndex_Switch);
					profileFailPage.WsFormClose += new EventHandler(License_WsFormClose);
					this.pageControl.Pages.Add(profileFailPage);
				}
				return profileFailPage;
			}
		}

		ChangePasswordPage changePasswdPage = null;
		ChangePasswordPage ChangePasswdPage
		{
			get
			{
				if (changePasswdPage == null)
				{
					changePasswdPage = new ChangePasswordPage();
					changePasswdPage.Visible = false;
					changePasswdPage.PageIndex_Switch += new EventHandler(statusPage_PageIndex_Switch);
					this.pageControl.Pages.Add(changePasswdPage);
				}
				return changePasswdPage;
			}
		}

		ChangePasswordSuccessPage changePasswdSuccessPage = null;
		ChangePasswordSuccessPage ChangePasswdSuccessPage
		{
			get
			{
				if (changePasswdSuccessPage == null)
				{
					changePasswdSuccessPage = new ChangePasswordSuccessPage();
					changePasswdSuccessPage.Visible = false;
					changePasswdSuccessPage.PageIndex_Switch += new EventHandler(statusPage_PageIndex_Switch);
					this.pageControl.Pages.Add(changePasswdSuccessPage);
				}
				return changePasswdSuccessPage;
			}
		}

		ProxySettingPage proxySettingPage = null;
		ProxySettingPage ProxySettingPage
		{
			get
			{
				if (proxySettingPage == null)
				{
					proxySettingPage = new ProxySettingPage();
					proxySettingPage.Visible = false;
					proxySettingPage.PageIndex_Switch += new EventHandler(statusPage_PageIndex_Switch);
					this.pageControl.Pages.Add(proxySettingPage);
				}
				return proxySettingPage;
			}
		}
		#endregion

		/// <summary>
		/// The settings button toggles the menu's visibility. WndProc and Deactivate hide it again.
		/// </summary>
		void LicenseStateForm_SettingClick(object sender, EventArgs e)
		{
			cmcMenu.Visible = !cmcMenu.Visible;
		}

		private void LicenseStateForm_Deactivate(object sender, EventArgs e)
		{
			// hide context menu when form deactivate
			this.cmcMenu.Hide();
		}

		/// <summary>
		/// Back always returns to the license view; it passes PAGE_LICENSE as the sender so that
		/// the cast in the handler succeeds.
		/// </summary>
		internal void btnBack_Click(object sender, EventArgs e)
		{
			statusPage_PageIndex_Switch(PageSwitchIndex.PAGE_LICENSE, e);
		}

		/// <summary>
		/// Clears the static reference so that the next Show call has no old dialog to dispose.
		/// </summary>
		void LicenseStateForm_Disposed(object sender, EventArgs e)
		{
			instance = null;
		}

		/// <summary>
		/// Runs on Load, after the constructor. For the proxy page it sets the network-setting
		/// title, since the constructor sets a title only for the other pages.
		/// </summary>
		private void LicenseStateForm_Load(object sender, EventArgs e)
		{
			if (isShowSettingsPage)
			{
				this.Text = Languages.INF_NetworkSetting;
			}
		}

		#region Windows Form Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the page host and the context menu. The menu starts hidden at the top right,
		/// overlapping the page area, and pageControl begins at the 47-pixel top padding.
		/// </summary>
		private void InitializeComponent()
		{
			this.pageControl = new WUL.Ctrls.GPageControl();
			this.cmcMenu = new ContextMenuControl();
			((System.ComponentModel.ISupportInitialize)(this.pageControl)).BeginInit();
			this.SuspendLayout();
			// 
			// btnBack
			// 
			this.btnBack.Click += new EventHandler(this.btnBack_Click);
			// 
			// pageControl
			// 
			this.pageControl.Location = new System.Drawing.Point(11, 47);
			this.pageControl.Margin = new Padding(0);
			this.pageControl.Name = "pageControl";
			this.pageControl.Size = new System.Drawing.Size(814, 504);
			this.pageControl.TabStop = true;
			// 
			// cmcMenu
			// 
			this.cmcMenu.BackgroundSkin = "ContextMenuControl";
			this.cmcMenu.Location = new System.Drawing.Point(672, 39);
			this.cmcMenu.Name = "cmcMenu";
			this.cmcMenu.Size = new System.Drawing.Size(150, 173);
			this.cmcMenu.TabStop = true;
			this.cmcMenu.Visible = false;
			// 
			// LicenseStateForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(836, 563);
			this.GControls.Add(this.pageControl);
			this.GControls.Add(this.cmcMenu);
			this.KeyPreview = true;
			this.Name = "LicenseStateForm";
			this.Padding = new Padding(0, 47, 0, 0);
			this.Text = "My Passport";
			this.Deactivate += new EventHandler(this.LicenseStateForm_Deactivate);
			this.Load += new EventHandler(this.LicenseStateForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.pageControl)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		IContainer components;
		GPageControl pageControl;
		ContextMenuControl cmcMenu;
	}
}
