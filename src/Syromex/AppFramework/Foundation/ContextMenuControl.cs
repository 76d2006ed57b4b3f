/*
 * Provides a small skinned menu panel of account actions: switch accounts, sign in or out, network
 * settings and change password. The constructor subscribes to ServicesCenter.MemberStatusChanged,
 * and Dispose removes that handler. Each status change passes through SafeInvoke to
 * OnSafeMemberStatusChanged, which enables or disables Change Password and relabels the
 * sign-in/out button. Every click handler hides the panel first. The settings and password buttons
 * do not act themselves; they raise events whose sender is a PageSwitchIndex value, so the host
 * can switch pages.
 */
using System;
using System.ComponentModel;
using WUL.Ctrls;
using Syromex.AppFramework.Tasks;
using Syromex.AppFramework.Services;
using System.Windows.Forms;

namespace Syromex.AppFramework.Foundation
{
	/// <summary>
	/// ContextMenuControl : <c>WUL.Ctrls.GUserControl</c>
	/// </summary>
	[ToolboxItem(true)]
	public class ContextMenuControl : GUserControl
	{
		#region Event
		public event EventHandler ChangePasswordClick;
		public event EventHandler ProxySettingClick;
		#endregion

		#region Constructor
		/// <summary>
		/// ContextMenuControl Constructor
		/// </summary>
		public ContextMenuControl()
		{
			InitializeComponent();

			// The handler is removed in Dispose; without that, the event source would keep calling
			// into this control after it is disposed.
			ServicesCenter.MemberStatusChanged += new AsyncTaskCompletedEventHandler(this.OnMemberStatusChanged);

			// Called directly with null arguments to set the initial state, since the handler
			// reads only ServicesCenter.CurrentMember and ignores both parameters. CurrentMember
			// must be non-null here.
			this.OnSafeMemberStatusChanged(null, null);

			tsChangePasswd.Text = Languages.INF_CHANGEPASSWORD;
			tsLogout.Text = ServicesCenter.CurrentMember.HasLogon ? Languages.INF_SIGNOUT : Languages.INF_SIGNIN;
			btnLoginConfig.Text = Languages.INF_NetworkSetting;
		}
		#endregion

		#region Method-Public
		/// <summary>
		/// Reapplies the localized texts after a language switch. The sign-in/out label is
		/// recomputed from the current logon state rather than copied from the old text.
		/// </summary>
		protected override void OnLanguageChanged(EventArgs args)
		{
			base.OnLanguageChanged(args);

			tsChangePasswd.Text = Languages.INF_CHANGEPASSWORD;
			tsLogout.Text = ServicesCenter.CurrentMember.HasLogon ? Languages.INF_SIGNOUT : Languages.INF_SIGNIN;
			btnLoginConfig.Text = Languages.INF_NetworkSetting;
		}
		#endregion

		#region Method-Private
		private void tsSwitchAccounts_Click(object sender, EventArgs e)
		{
			this.Hide();
			// Opens the login dialog on its Login page, owned by the form that hosts this control.
			LoginForm.ShowLoginDialog(this.FindForm(), LoginFormPage.Login, string.Empty, false);
		}

		private void tsLogout_Click(object sender, EventArgs e)
		{
			this.Hide();
			// A confirmation is asked only when the member holds at least one license, and
			// anything but OK aborts. With no licenses, or a null license list, it proceeds
			// without asking.
			if (ServicesCenter.CurrentMember != null && 
                ServicesCenter.CurrentMember.Licenses != null && 
                ServicesCenter.CurrentMember.Licenses.Count > 0 &&
				SkinMessageBox.Show(this,Languages.LogoutConfirm, Languages.INF_Information, MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question) != DialogResult.OK)
			{
				return;
			}			

			IMember member = ServicesCenter.CurrentMember;
			if (member != null)
			{
				// The same button toggles. A logged-on member is logged out; otherwise it acts as
				// Sign in by reusing the switch-accounts path, which opens the login dialog.
				if (member.HasLogon)
				{
					member.Logout(null);
				}
				else
				{
					this.tsSwitchAccounts_Click(sender, e);
				}
			}
		}

		private void btnLoginConfig_Click(object sender, EventArgs e)
		{
			this.Hide();
			if (this.ProxySettingClick != null)
			{
				// The sender passed is the target page index, not this control, so subscribers
				// read the sender to know which page to show.
				this.ProxySettingClick(PageSwitchIndex.PAGE_PROXYSETTING, e);
			}
		}

		private void btnChangePasswd_Click(object sender, EventArgs e)
		{
			this.Hide();
			if (this.ChangePasswordClick != null)
			{
				this.ChangePasswordClick(PageSwitchIndex.PAGE_CHANGEPASSWORD, e);
			}
		}

		private void OnMemberStatusChanged(object sender,AsyncTaskCompletedEventArgs e)
		{
			// Control updates are kept in OnSafeMemberStatusChanged, which this forwards to
			// through SafeInvoke with the original arguments.
			this.SafeInvoke(new AsyncTaskCompletedEventHandler(this.OnSafeMemberStatusChanged),sender,e);
		}

		private void OnSafeMemberStatusChanged(object sender,AsyncTaskCompletedEventArgs e)
		{
			IMember member = ServicesCenter.CurrentMember;

			// Change Password is usable only for a logged-on member who did not sign in through a
			// third-party login.
			this.tsChangePasswd.Enabled = member.HasLogon && !member.IsThirdPartyLogin;
            this.tsLogout.Text = member.HasLogon ? Languages.INF_SIGNOUT : Languages.INF_SIGNIN;
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			// A new delegate instance still removes the earlier subscription, because delegates
			// compare equal by target and method. This runs whether or not disposing is true.
			ServicesCenter.MemberStatusChanged -= new AsyncTaskCompletedEventHandler(this.OnMemberStatusChanged);
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		
	#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.imgLine = new WUL.Ctrls.GImage();
			this.tsSwitchAccounts = new WUL.Ctrls.GButton();
			this.tsLogout = new WUL.Ctrls.GButton();
			this.imgLine1 = new WUL.Ctrls.GImage();
			this.btnLoginConfig = new WUL.Ctrls.GButton();
			this.gImage1 = new WUL.Ctrls.GImage();
			this.tsChangePasswd = new WUL.Ctrls.GButton();
			((System.ComponentModel.ISupportInitialize)(this.imgLine)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imgLine1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gImage1)).BeginInit();
			this.SuspendLayout();
			this.imgLine.Location = new System.Drawing.Point(6, 50);
			this.imgLine.Name = "imgLine";
			this.imgLine.Size = new System.Drawing.Size(136, 2);
			this.imgLine.SkinName = "ContextMenuLine";
			this.tsSwitchAccounts.BackgroundSkin = "ContextMenuButton";
			this.tsSwitchAccounts.Font = new System.Drawing.Font("Tahoma", 9F);
			this.tsSwitchAccounts.Location = new System.Drawing.Point(6, 21);
			this.tsSwitchAccounts.Name = "tsSwitchAccounts";
			this.tsSwitchAccounts.Size = new System.Drawing.Size(136, 23);
			this.tsSwitchAccounts.Text = "Switch accounts";
			this.tsSwitchAccounts.Click += new System.EventHandler(this.tsSwitchAccounts_Click);
			this.tsLogout.BackgroundSkin = "ContextMenuButton";
			this.tsLogout.Font = new System.Drawing.Font("Tahoma", 9F);
			this.tsLogout.Location = new System.Drawing.Point(6, 58);
			this.tsLogout.Name = "tsLogout";
			this.tsLogout.Size = new System.Drawing.Size(136, 23);
			this.tsLogout.TabIndex = 1;
			this.tsLogout.Text = "Sign out";
			this.tsLogout.Click += new System.EventHandler(this.tsLogout_Click);
			this.imgLine1.Location = new System.Drawing.Point(7, 88);
			this.imgLine1.Name = "imgLine1";
			this.imgLine1.Size = new System.Drawing.Size(136, 2);
			this.imgLine1.SkinName = "ContextMenuLine";
			this.btnLoginConfig.BackgroundSkin = "ContextMenuButton";
			this.btnLoginConfig.Font = new System.Drawing.Font("Tahoma", 9F);
			this.btnLoginConfig.Location = new System.Drawing.Point(6, 97);
			this.btnLoginConfig.Name = "btnLoginConfig";
			this.btnLoginConfig.Size = new System.Drawing.Size(136, 23);
			this.btnLoginConfig.TabIndex = 3;
			this.btnLoginConfig.Text = "Network Setting";
			this.btnLoginConfig.Click += new System.EventHandler(this.btnLoginConfig_Click);
			this.gImage1.Location = new System.Drawing.Point(7, 126);
			this.gImage1.Name = "gImage1";
			this.gImage1.Size = new System.Drawing.Size(136, 2);
			this.gImage1.SkinName = "ContextMenuLine";
			this.tsChangePasswd.BackgroundSkin = "ContextMenuButton";
			this.tsChangePasswd.Font = new System.Drawing.Font("Tahoma", 9F);
			this.tsChangePasswd.Location = new System.Drawing.Point(6, 135);
			this.tsChangePasswd.Name = "tsChangePasswd";
			this.tsChangePasswd.Size = new System.Drawing.Size(136, 23);
			this.tsChangePasswd.TabIndex = 4;
			this.tsChangePasswd.Text = "Change Password";
			this.tsChangePasswd.Click += new System.EventHandler(this.btnChangePasswd_Click);
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackgroundSkin = "ContextMenuControl";
			this.GControls.Add(this.imgLine);
			this.GControls.Add(this.tsSwitchAccounts);
			this.GControls.Add(this.tsLogout);
			this.GControls.Add(this.imgLine1);
			this.GControls.Add(this.btnLoginConfig);
			this.GControls.Add(this.gImage1);
			this.GControls.Add(this.tsChangePasswd);
			this.Name = "ContextMenuControl";
			this.Size = new System.Drawing.Size(150, 173);
			((System.ComponentModel.ISupportInitialize)(this.imgLine)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imgLine1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gImage1)).EndInit();
			this.ResumeLayout(false);
		}
		
	#endregion
		private GImage imgLine;
		private GButton tsSwitchAccounts;
		private GButton tsLogout;
		private GImage gImage1;
		private GButton tsChangePasswd;
		private GImage imgLine1;
		private GButton btnLoginConfig;
		#endregion
	}
}
