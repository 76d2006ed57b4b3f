/*
 * Collects the old and new passwords for the current member, checks them in order and sends a
 * password reset as an asynchronous task. btnChangePasswd_Click stops at the first failed check.
 * It marks that box with a red star, moves focus there and, for the length and match checks, sets
 * lbErrMsg. The task's completion is passed through SafeInvoke before any control is touched.
 * Navigation goes out through PageIndex_Switch, with a page index as the sender, or, for Cancel,
 * through the hosting form's back handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;

using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Foundation
{
	public partial class ChangePasswordPage : GUserControl
	{
		public ChangePasswordPage()
		{
			InitializeComponent();
			// The member is read once here, so the shown email and the later reset both use the
			// member current at construction time.
			member = ServicesCenter.CurrentMember;
			this.lbEmail.Text = member.Email;
			LoadControlText();
		}

		public event EventHandler PageIndex_Switch;

		/// <summary>
		/// Replaces the localized button captions whenever the language changes, overriding the
		/// designer captions.
		/// </summary>
		protected override void OnLanguageChanged (System.EventArgs args) {
			base.OnLanguageChanged (args);
			LoadControlText ();
		}

		void LoadControlText()
		{
			this.btnChangePasswd.Text = this.btnTabChangepassword.Text = Languages.INF_CHANGEPASSWORD;
			this.btnProfile.Text = Languages.INF_EDITPROFILE;
			this.btnCancel.Text = Languages.INF_Cancel;
		}

		private void btnChangePasswd_Click(object sender, EventArgs e)
		{
			this.lbErrorOldPasswd.Visible = string.IsNullOrEmpty(this.tbOldPasswd.Text);
			if (this.lbErrorOldPasswd.Visible)
			{
				this.tbOldPasswd.Focus();
				return;
			}

			this.lbErrorNewPasswd.Visible = string.IsNullOrEmpty(this.tbNewPasswd.Text);

			if (this.lbErrorNewPasswd.Visible)
			{
				this.tbNewPasswd.Focus();
				return;
			}
			
			this.lbErrorNewAgainPasswd.Visible = string.IsNullOrEmpty(this.tbNewAgainPasswd.Text);
			if (this.lbErrorNewAgainPasswd.Visible)
			{
				this.tbNewAgainPasswd.Focus();
				return;
			}

			// The length check runs only after all three boxes are non-empty, and MaxLength 16
			// caps the top end. A five-character entry fails here, while six to sixteen characters
			// pass.
			this.lbErrorNewPasswd.Visible = this.tbNewPasswd.Text.Length < 6;
			if (lbErrorNewPasswd.Visible)
			{
				this.tbNewPasswd.Focus();
				this.lbErrMsg.Text = Languages.RegPasswordLength;
				return;
			}

			// An ordinal comparison makes the match case-sensitive, so "Secret1" and "secret1"
			// fail.
			this.lbErrorNewAgainPasswd.Visible = !String.Equals(this.tbNewPasswd.Text, this.tbNewAgainPasswd.Text,
							   StringComparison.Ordinal);

			if (lbErrorNewAgainPasswd.Visible)
			{
				lbErrMsg.Text = Languages.RegisterPagePasswordMatch;
				this.tbNewAgainPasswd.Focus();
				return;
			}

			this.lbErrMsg.Text = string.Empty;
			// Disabling the button blocks a second submission until the completion handler turns
			// it back on.
			this.btnChangePasswd.Enabled = false;
			IAsyncTask resetPasswordTask = member.ResetPassword(tbOldPasswd.Text, tbNewPasswd.Text, null);
			resetPasswordTask.Completed += new AsyncTaskCompletedEventHandler(ResetPasswordCompleted);
		}

		private void ResetPasswordCompleted(object sender, AsyncTaskCompletedEventArgs e)
		{
			// Completion is routed through SafeInvoke, so the control updates run in
			// SafeResetPasswordCompleted.
			this.SafeInvoke(new AsyncTaskCompletedEventHandler(SafeResetPasswordCompleted), sender, e);
		}

		private void SafeResetPasswordCompleted(object sender, AsyncTaskCompletedEventArgs e)
		{
			// The button is re-enabled on both success and failure, so the user can retry.
			this.btnChangePasswd.Enabled = true;
			if (e.Status == TaskCompletedStatus.Success)
			{
				tbOldPasswd.Text = tbNewPasswd.Text = tbNewAgainPasswd.Text = string.Empty;
                // The sender argument carries the target page index rather than this control.
                if (PageIndex_Switch != null)
				    PageIndex_Switch(PageSwitchIndex.PAGE_CHANGEPASSWORDSUCCESS, EventArgs.Empty);
			}
			else
			{
				lbErrMsg.Text = e.ErrorText;
			}
		}

		private void btnCancel_Click( object sender, EventArgs e )
		{
			// The page must be hosted in a LicenseStateForm, because the as-cast yields null
			// otherwise.
			LicenseStateForm licenseStateForm = this.FindForm() as LicenseStateForm;
			licenseStateForm.btnBack_Click( sender, e );
		}

		private void btnProfile_Click(object sender, EventArgs e)
		{
		    if (PageIndex_Switch != null)
				PageIndex_Switch(PageSwitchIndex.PAGE_EDITPROFILE, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private IContainer components;
		private GButton btnChangePasswd;
		private GLabel lbEmailIntroduce;
		private GLabel lbOldPasswd;
		private GLabel lbEmail;
		private GTextBox tbOldPasswd;
		private GTextBox tbNewPasswd;
		private GLabel lbNewPasswd;
		private GTextBox tbNewAgainPasswd;
		private GLabel lbNewAgaingPasswd;
		private GLabel lbOldPasswdDescn;
		private GLabel lbNewPasswdDescn;
		private GLabel lbNewPasswdAgainDescn;
		private GLabel lbErrMsg;
		private GLabel lbErrorOldPasswd;
		private GLabel lbErrorNewPasswd;
		private GLabel lbErrorNewAgainPasswd;
		private GButton btnCancel;
		private GButton btnProfile;
		private GButton btnTabChangepassword;

		private void InitializeComponent()
		{
			this.btnChangePasswd = new GButton();
			this.lbEmailIntroduce = new GLabel();
			this.lbOldPasswd = new GLabel();
			this.lbEmail = new GLabel();
			this.lbNewPasswd = new GLabel();
			this.lbNewAgaingPasswd = new GLabel();
			this.lbOldPasswdDescn = new GLabel();
			this.lbNewPasswdDescn = new GLabel();
			this.lbNewPasswdAgainDescn = new GLabel();
			this.lbErrMsg = new GLabel();
			this.lbErrorOldPasswd = new GLabel();
			this.lbErrorNewPasswd = new GLabel();
			this.lbErrorNewAgainPasswd = new GLabel();
			this.btnCancel = new GButton();
			this.tbOldPasswd = new GTextBox();
			this.tbNewPasswd = new GTextBox();
			this.tbNewAgainPasswd = new GTextBox();
			this.btnProfile = new GButton();
			this.btnTabChangepassword = new GButton();
			this.SuspendLayout();
			// 
			// btnChangePasswd
			// 
			this.btnChangePasswd.BackgroundSkin = "ButtonBigBlue";
			this.btnChangePasswd.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btnChangePasswd.Location = new Point(253, 434);
			this.btnChangePasswd.MinimumSize = new Size(150, 33);
			this.btnChangePasswd.Name = "btnChangePasswd";
			this.btnChangePasswd.Size = new Size(150, 33);
			this.btnChangePasswd.TabIndex = 3;
			this.btnChangePasswd.Text = "Change Password";
			this.btnChangePasswd.Click += new EventHandler(this.btnChangePasswd_Click);
			// 
			// lbEmailIntroduce
			// 
			this.lbEmailIntroduce.AutoHeight = true;
			this.lbEmailIntroduce.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lbEmailIntroduce.ForeColor = Color.FromArgb(69, 69, 69);
			this.lbEmailIntroduce.Location = new Point(3, 129);
			this.lbEmailIntroduce.Name = "lbEmailIntroduce";
			this.lbEmailIntroduce.Size = new Size(265, 17);
			this.lbEmailIntroduce.TabIndex = 4;
			this.lbEmailIntroduce.Text = " Email:";
			this.lbEmailIntroduce.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lbOldPasswd
			// 
			this.lbOldPasswd.AutoHeight = true;
			this.lbOldPasswd.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lbOldPasswd.ForeColor = Color.FromArgb(69, 69, 69);
			this.lbOldPasswd.Location = new Point(3, 165);
			this.lbOldPasswd.Name = "lbOldPasswd";
			this.lbOldPasswd.Size = new Size(265, 17);
			this.lbOldPasswd.TabIndex = 5;
			this.lbOldPasswd.Text = "Old:";
			this.lbOldPasswd.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lbEmail
			// 
			this.lbEmail.AutoEllipsis = true;
			this.lbEmail.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lbEmail.ForeColor = Color.FromArgb(162, 162, 162);
			this.lbEmail.Location = new Point(289, 129);
			this.lbEmail.Name = "lbEmail";
			this.lbEmail.Size = new Size(522, 17);
			this.lbEmail.TabIndex = 8;
			this.lbEmail.Text = "name@email.com";
			// 
			// lbNewPasswd
			// 
			this.lbNewPasswd.AutoHeight = true;
			this.lbNewPasswd.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lbNewPasswd.ForeColor = Color.FromArgb(69, 69, 69);
			this.lbNewPasswd.Location = new Point(3, 228);
			this.lbNewPasswd.Name = "lbNewPasswd";
			this.lbNewPasswd.Size = new Size(265, 17);
			this.lbNewPasswd.TabIndex = 6;
			this.lbNewPasswd.Text = "New:";
			this.lbNewPasswd.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lbNewAgaingPasswd
			// 
			this.lbNewAgaingPasswd.AutoHeight = true;
			this.lbNewAgaingPasswd.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lbNewAgaingPasswd.ForeColor = Color.FromArgb(69, 69, 69);
			this.lbNewAgaingPasswd.Location = new Point(3, 292);
			this.lbNewAgaingPasswd.Name = "lbNewAgaingPasswd";
			this.lbNewAgaingPasswd.Size = new Size(265, 17);
			this.lbNewAgaingPasswd.TabIndex = 7;
			this.lbNewAgaingPasswd.Text = "New Again:";
			this.lbNewAgaingPasswd.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lbOldPasswdDescn
			// 
			this.lbOldPasswdDescn.AutoEllipsis = true;
			this.lbOldPasswdDescn.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lbOldPasswdDescn.ForeColor = Color.FromArgb(162, 162, 162);
			this.lbOldPasswdDescn.Location = new Point(289, 193);
			this.lbOldPasswdDescn.Name = "lbOldPasswdDescn";
			this.lbOldPasswdDescn.Size = new Size(522, 17);
			this.lbOldPasswdDescn.TabIndex = 9;
			this.lbOldPasswdDescn.Text = "Your current password";
			// 
			// lbNewPasswdDescn
			// 
			this.lbNewPasswdDescn.AutoEllipsis = true;
			this.lbNewPasswdDescn.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lbNewPasswdDescn.ForeColor = Color.FromArgb(162, 162, 162);
			this.lbNewPasswdDescn.Location = new Point(289, 256);
			this.lbNewPasswdDescn.Name = "lbNewPasswdDescn";
			this.lbNewPasswdDescn.Size = new Size(522, 17);
			this.lbNewPasswdDescn.TabIndex = 10;
			this.lbNewPasswdDescn.Text = "Be tricky!Must be between 6-16 characters";
			// 
			// lbNewPasswdAgainDescn
			// 
			this.lbNewPasswdAgainDescn.AutoEllipsis = true;
			this.lbNewPasswdAgainDescn.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lbNewPasswdAgainDescn.ForeColor = Color.FromArgb(162, 162, 162);
			this.lbNewPasswdAgainDescn.Location = new Point(289, 320);
			this.lbNewPasswdAgainDescn.Name = "lbNewPasswdAgainDescn";
			this.lbNewPasswdAgainDescn.Size = new Size(522, 17);
			this.lbNewPasswdAgainDescn.TabIndex = 11;
			this.lbNewPasswdAgainDescn.Text = "Confirm password";
			// 
			// lbErrMsg
			// 
			this.lbErrMsg.Anchor = AnchorStyles.Top;
			this.lbErrMsg.AutoHeight = true;
			this.lbErrMsg.Font = new Font("Tahoma", 9F);
			this.lbErrMsg.ForeColor = Color.FromArgb(255, 68, 59);
			this.lbErrMsg.Location = new Point(0, 364);
			this.lbErrMsg.Name = "lbErrMsg";
			this.lbErrMsg.Size = new Size(814, 14);
			this.lbErrMsg.TabIndex = 15;
			this.lbErrMsg.TextAlign = ContentAlignment.TopCenter;
			// 
			// lbErrorOldPasswd
			// 
			this.lbErrorOldPasswd.AutoEllipsis = true;
			this.lbErrorOldPasswd.AutoSize = true;
			this.lbErrorOldPasswd.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lbErrorOldPasswd.ForeColor = Color.Red;
			this.lbErrorOldPasswd.Location = new Point(606, 166);
			this.lbErrorOldPasswd.Name = "lbErrorOldPasswd";
			this.lbErrorOldPasswd.Size = new Size(16, 17);
			this.lbErrorOldPasswd.TabIndex = 12;
			this.lbErrorOldPasswd.Text = "*";
			this.lbErrorOldPasswd.Visible = false;
			// 
			// lbErrorNewPasswd
			// 
			this.lbErrorNewPasswd.AutoEllipsis = true;
			this.lbErrorNewPasswd.AutoSize = true;
			this.lbErrorNewPasswd.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lbErrorNewPasswd.ForeColor = Color.Red;
			this.lbErrorNewPasswd.Location = new Point(606, 229);
			this.lbErrorNewPasswd.Name = "lbErrorNewPasswd";
			this.lbErrorNewPasswd.Size = new Size(16, 17);
			this.lbErrorNewPasswd.TabIndex = 13;
			this.lbErrorNewPasswd.Text = "*";
			this.lbErrorNewPasswd.Visible = false;
			// 
			// lbErrorNewAgainPasswd
			// 
			this.lbErrorNewAgainPasswd.AutoEllipsis = true;
			this.lbErrorNewAgainPasswd.AutoSize = true;
			this.lbErrorNewAgainPasswd.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.lbErrorNewAgainPasswd.ForeColor = Color.Red;
			this.lbErrorNewAgainPasswd.Location = new Point(606, 293);
			this.lbErrorNewAgainPasswd.Name = "lbErrorNewAgainPasswd";
			this.lbErrorNewAgainPasswd.Size = new Size(16, 17);
			this.lbErrorNewAgainPasswd.TabIndex = 14;
			this.lbErrorNewAgainPasswd.Text = "*";
			this.lbErrorNewAgainPasswd.Visible = false;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnCancel.AutoSize = true;
			this.btnCancel.BackgroundSkin = "ButtonBigWhite";
			this.btnCancel.Font = new Font("Tahoma", 10F);
			this.btnCancel.Location = new Point(411, 434);
			this.btnCancel.MinimumSize = new Size(150, 33);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(150, 33);
			this.btnCancel.TabIndex = 16;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// tbOldPasswd
			// 
			this.tbOldPasswd.BackColor = Color.White;
			this.tbOldPasswd.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.tbOldPasswd.ForeColor = Color.FromArgb(69, 69, 69);
			this.tbOldPasswd.Location = new Point(285, 153);
			this.tbOldPasswd.MaxLength = 32;
			this.tbOldPasswd.Name = "tbOldPasswd";
			this.tbOldPasswd.Padding = new Padding(10, 7, 10, 7);
			this.tbOldPasswd.PasswordChar = '*';
			this.tbOldPasswd.Size = new Size(315, 42);
			this.tbOldPasswd.TabStop = true;
			// 
			// tbNewPasswd
			// 
			this.tbNewPasswd.BackColor = Color.White;
			this.tbNewPasswd.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.tbNewPasswd.ForeColor = Color.FromArgb(69, 69, 69);
			this.tbNewPasswd.Location = new Point(285, 216);
			this.tbNewPasswd.MaxLength = 16;
			this.tbNewPasswd.Name = "tbNewPasswd";
			this.tbNewPasswd.Padding = new Padding(10, 7, 10, 7);
			this.tbNewPasswd.PasswordChar = '*';
			this.tbNewPasswd.Size = new Size(315, 42);
			this.tbNewPasswd.TabIndex = 1;
			this.tbNewPasswd.TabStop = true;
			// 
			// tbNewAgainPasswd
			// 
			this.tbNewAgainPasswd.BackColor = Color.White;
			this.tbNewAgainPasswd.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.tbNewAgainPasswd.ForeColor = Color.FromArgb(69, 69, 69);
			this.tbNewAgainPasswd.Location = new Point(285, 280);
			this.tbNewAgainPasswd.MaxLength = 16;
			this.tbNewAgainPasswd.Name = "tbNewAgainPasswd";
			this.tbNewAgainPasswd.Padding = new Padding(10, 7, 10, 7);
			this.tbNewAgainPasswd.PasswordChar = '*';
			this.tbNewAgainPasswd.Size = new Size(315, 42);
			this.tbNewAgainPasswd.TabIndex = 2;
			this.tbNewAgainPasswd.TabStop = true;
			// 
			// btnProfile
			// 
			this.btnProfile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnProfile.BackgroundSkin = "ButtonProfileTab";
			this.btnProfile.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btnProfile.GroupIndex = 1;
			this.btnProfile.Location = new Point(228, 33);
			this.btnProfile.MinimumSize = new Size(180, 33);
			this.btnProfile.Name = "btnProfile";
			this.btnProfile.Size = new Size(180, 33);
			this.btnProfile.TabIndex = 17;
			this.btnProfile.TabStop = false;
			this.btnProfile.Text = "Personal Profile";
			this.btnProfile.Click += new EventHandler(this.btnProfile_Click);
			// 
			// btnTabChangepassword
			// 
			this.btnTabChangepassword.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnTabChangepassword.BackgroundSkin = "ButtonProfileTab(1)";
			this.btnTabChangepassword.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.btnTabChangepassword.GroupIndex = 1;
			this.btnTabChangepassword.Location = new Point(407, 33);
			this.btnTabChangepassword.MinimumSize = new Size(180, 33);
			this.btnTabChangepassword.Name = "btnTabChangepassword";
			this.btnTabChangepassword.Size = new Size(180, 33);
			this.btnTabChangepassword.TabIndex = 18;
			this.btnTabChangepassword.TabStop = false;
			this.btnTabChangepassword.Text = "Change Password";
			// 
			// ChangePasswordPage
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.GControls.Add(this.btnChangePasswd);
			this.GControls.Add(this.tbOldPasswd);
			this.GControls.Add(this.lbEmail);
			this.GControls.Add(this.lbOldPasswd);
			this.GControls.Add(this.lbEmailIntroduce);
			this.GControls.Add(this.lbNewPasswd);
			this.GControls.Add(this.tbNewPasswd);
			this.GControls.Add(this.lbNewAgaingPasswd);
			this.GControls.Add(this.tbNewAgainPasswd);
			this.GControls.Add(this.lbOldPasswdDescn);
			this.GControls.Add(this.lbNewPasswdDescn);
			this.GControls.Add(this.lbNewPasswdAgainDescn);
			this.GControls.Add(this.lbErrMsg);
			this.GControls.Add(this.lbErrorOldPasswd);
			this.GControls.Add(this.lbErrorNewPasswd);
			this.GControls.Add(this.lbErrorNewAgainPasswd);
			this.GControls.Add(this.btnCancel);
			this.GControls.Add(this.btnTabChangepassword);
			this.GControls.Add(this.btnProfile);
			this.Name = "ChangePasswordPage";
			this.Size = new Size(814, 504);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
