/*
 * Runs a third-party sign-in inside an embedded browser on a LoginForm. LoadLoginPage asks
 * MemberService for a login link and navigates to it. Every navigation passes through
 * CheckAuthCode: a "waf" scheme URL has its "result" query value sent to MemberService.Login, and
 * a "res" page counts as a load failure. Service callbacks are routed through SafeInvoke into
 * handlers that update the form's IsLoading flag and show success or failure.
 */
namespace Syromex.AppFramework.Foundation
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using Syromex.AppFramework.Services;
	using Syromex.AppFramework.Tasks;

	using WUL.Ctrls;

	[ToolboxItem(true)]
	public class LoginThirdPartyControl : GUserControl
	{
		ThirdPartyLoginType loginType;
		LoginForm loginForm = null;
		public LoginThirdPartyControl()
		{
			InitializeComponent();

			this.FormClosed += new FormClosedEventHandler(LoginThirdPartyControl_FormClosed);

			// Besides the events hooked here, WindowClosing is hooked in InitializeComponent.
			this.webBrowser.WindowFloating = true;
			System.Windows.Forms.WBHelper.InitBrowser();
			this.webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);
			this.webBrowser.Navigating += new WebBrowserNavigatingEventHandler(webBrowser_Navigating);
			this.webBrowser.NavigateError += new WebBrowserNavigateErrorEventHandler(webBrowser_NavigateError);
			this.webBrowser.NewWindow += new CancelEventHandler(webBrowser_NewWindow);
			this.webBrowser.Quit += new EventHandler(webBrowser_Quit);
			this.webBrowser.GotFocus += new EventHandler(webBrowser_GotFocus);
		}

		/// <summary>
		/// A click into the browser also activates the hosting LoginForm.
		/// </summary>
		void webBrowser_GotFocus(object sender, EventArgs e)
		{
            this.LoginForm.Activate();
		}

		void LoginThirdPartyControl_FormClosed(object sender, FormClosedEventArgs e)
		{
			// The browser is set to null so that a repeated close does nothing.
			if (this.webBrowser != null)
			{
				this.webBrowser.Stop();
				this.webBrowser.Dispose();
				this.webBrowser = null;
			}
		}

		void webBrowser_WindowClosing(object sender, CancelEventArgs e)
		{
			this.LoginForm.Close();
		}

		void webBrowser_Quit(object sender, EventArgs e)
		{
			this.LoginForm.Close();
		}

		void webBrowser_NewWindow(object sender, CancelEventArgs e)
		{
			// Pop-up windows are always blocked so that the flow stays inside this control.
			e.Cancel = true;
		}

		void webBrowser_NavigateError(object sender, WebBrowserNavigateErrorEventArgs e)
		{
			// ignore cancel error when get res uri from waf uri
			if (!String.Equals(e.Url.Scheme, "waf", StringComparison.CurrentCultureIgnoreCase))
				this.ShowFail();
		}

		/// <summary>
		/// Returns true when the navigation must be cancelled. For example, "waf:...?result=abc"
		/// cancels it, shows the processing view and logs in with "abc". A "res" URL whose text
		/// does not contain "waf:" shows the failure view. Any other URL returns false and loads
		/// normally.
		/// </summary>
		bool CheckAuthCode(Uri url)
		{
			if (String.Equals(url.Scheme, "waf", StringComparison.CurrentCultureIgnoreCase))
			{
				var param = System.Windows.Forms.WBHelper.ParseQueryString(url.Query, System.Text.Encoding.Default);
				var authCode = param["result"];
				// check login state for authcode
				this.LoginForm.ShowProcessing();
				var task = ServicesCenter.MemberService.Login(authCode, null);
				task.Completed += new AsyncTaskCompletedEventHandler(task_LoginCompleted);
				return true;
			}
			else if (String.Equals(url.Scheme, "res", StringComparison.CurrentCultureIgnoreCase) && !url.AbsoluteUri.Contains("waf:"))
			{
				// webpage load error
				this.ShowFail();
				return true;
			}

			return false;
		}

		void task_LoginCompleted(object sender, AsyncTaskCompletedEventArgs e)
		{
			this.SafeInvoke(new AsyncTaskCompletedEventHandler(OnSafeLogon), sender, e);
		}

		/// <summary>
		/// A failed login passes the service's error code and text to the form. On success, Result
		/// is cast to IMember, which gives null if it is of another type.
		/// </summary>
		void OnSafeLogon(object sender, AsyncTaskCompletedEventArgs e)
		{
            this.LoginForm.IsLoading = false;
			var user = e.Result as IMember;
			if (e.Status == TaskCompletedStatus.Success)
			{
				this.LoginForm.ShowSuccess(user);
			}
			else
			{
                this.LoginForm.ShowFail(e.ErrorCode, e.ErrorText);
			}
		}

		void webBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
		{
			// Loading is set before the check. For a "waf" result it stays set until the login
			// completes.
			this.LoginForm.IsLoading = true;

			e.Cancel = CheckAuthCode(e.Url);
		}

		internal ThirdPartyLoginType ClientType
		{
			get { return this.loginType; }
		}

		void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			// supress error dialog in webbrowser
			this.webBrowser.Document.Window.Error += new HtmlElementErrorEventHandler(webBrowser_Window_Error);

			// DocumentCompleted fires once for each frame, so loading is cleared only once the
			// whole document reports Complete.
			if (this.webBrowser.ReadyState == WebBrowserReadyState.Complete)
			{
				this.LoginForm.IsLoading = false;
			}
		}
		
		void webBrowser_Window_Error(object sender, HtmlElementErrorEventArgs e)
		{
			e.Handled = true;
		}

		/// <summary>
		/// Clears the current page before asking for a new link. When the service returns no task,
		/// no handler is attached and nothing further happens.
		/// </summary>
		internal void LoadLoginPage(ThirdPartyLoginType clientType)
		{
			this.webBrowser.Url = null;
			this.loginType = clientType;
			var task = ServicesCenter.MemberService.GetLoginLinkUri(this.loginType, null);
			if(task != null)
			{
				task.Completed += new AsyncTaskCompletedEventHandler(task_Completed);
			}
		}

		void task_Completed(object sender, AsyncTaskCompletedEventArgs e)
		{
			this.SafeInvoke(new AsyncTaskCompletedEventHandler(OnSafeGetLinkUri), sender, e);
		}

		void OnSafeGetLinkUri(object sender, AsyncTaskCompletedEventArgs e)
		{
			this.LoginForm.IsLoading = false;
			// A null or non-string result shows the network-failure message.
			string uri = e.Result as string;
			if (uri != null)
			{
				this.webBrowser.Navigate(uri);
			}
			else
				ShowFail();
		}

		/// <summary>
		/// Always reports error code 0 with the internet-failure text.
		/// </summary>
		private void ShowFail()
		{
			this.LoginForm.IsLoading = false;
			this.LoginForm.ShowFail(0, Languages.INF_InternetFailed);
		}

		/// <summary>
		/// Found through FindForm on first use and cached after that. If the control is not yet on
		/// a LoginForm, null is returned and the lookup runs again on the next read.
		/// </summary>
		LoginForm LoginForm
		{
			get
			{
				if (this.loginForm == null)
				{
					this.loginForm = this.FindForm() as LoginForm;
				}
				return this.loginForm;
			}
		}

		#region Component Designer generated code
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
		/// The browser fills the control, with drag-and-drop, its context menu and script error
		/// dialogs all disabled.
		/// </summary>
		private void InitializeComponent()
		{
			this.webBrowser = new WUL.Ctrls.GWebBrowser();
			this.SuspendLayout();
			// 
			// webBrowser
			// 
			this.webBrowser.AllowWebBrowserDrop = false;
			this.webBrowser.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom)
									| AnchorStyles.Left)
									| AnchorStyles.Right;
			this.webBrowser.Dock = DockStyle.Fill;
			this.webBrowser.IsWebBrowserContextMenuEnabled = false;
			this.webBrowser.Location = new Point(0, 0);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.ScriptErrorsSuppressed = true;
			this.webBrowser.Size = new System.Drawing.Size(378, 508);
			this.webBrowser.TabStop = true;
			this.webBrowser.WindowClosing += new CancelEventHandler(this.webBrowser_WindowClosing);

			// 
			// LoginThirdPartyControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Font = new System.Drawing.Font("Tahoma", 8F);
			this.GControls.Add(this.webBrowser);
			this.Name = "LoginThirdPartyControl";
			this.Size = new System.Drawing.Size(378, 508);
			this.ResumeLayout(false);
		}
		#endregion

        GWebBrowser webBrowser;
        IContainer components;
	}
}
