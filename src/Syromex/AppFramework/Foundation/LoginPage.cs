using System;
using System.ComponentModel;
using System.Windows.Forms;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;
using WUL.Ctrls;

namespace Syromex.AppFramework.Foundation
{
    /// <summary>
    /// Sign-in with e-mail and password or registration code, plus the links to registration and
    /// to the third-party sign-ins. It works through its LoginForm, which shows the processing,
    /// success and fail pages.
    /// </summary>
    [ToolboxItem(true)]
    public partial class LoginPage : GUserControl
    {
        const int MaxEmailLength = 100;
        const int MinPasswordLength = 6;

        /// <summary>
        /// The start-of-product sign-in and the normal one show the same page.
        /// </summary>
        internal LoginPage(LoginFormPage page)
        {
            InitializeComponent();
            tbPassword.KeyDown += new KeyEventHandler(OnTextBoxKeyDown);
            tbEmail.KeyDown += new KeyEventHandler(OnTextBoxKeyDown);
            // The remembered account is offered again.
            tbEmail.Text = ServicesCenter.CurrentMember.Email ?? string.Empty;
        }

        internal string Email
        {
            set
            {
                tbEmail.Text = value ?? string.Empty;
                lbError.Text = string.Empty;
            }
        }

        protected override void OnLanguageChanged(EventArgs args)
        {
            base.OnLanguageChanged(args);
            lbTitle.Text = btnLogin.Text = Languages.INF_SIGNIN;
            btnFacebook.Text = Languages.INF_Facebook;
            btnTwitter.Text = Languages.INF_Twitter;
            btnGoogle.Text = Languages.INF_Google;
            btnEye.ToolTip = tbPassword.PasswordChar == '\0' ? Languages.LoginEyeTooltipHiden : Languages.LoginEyeTooltipShow;
        }

        /// <summary>
        /// Each check stops at the first failure, shows its message and moves focus to that box.
        /// </summary>
        bool CheckInput()
        {
            string email = tbEmail.Text.Trim();
            string message = null;
            Control focus = tbEmail;
            if (email.Length == 0)
                message = Languages.INF_EmailNull;
            else if (email.Length > MaxEmailLength)
                message = Languages.INF_EmailLength;
            else if (!Validator.IsEmailLogin(email))
                message = Languages.INF_EmailValid;
            else
            {
                focus = tbPassword;
                if (tbPassword.Text.Length == 0)
                    message = Languages.LoginRequiredPassword;
                else if (tbPassword.Text.Length < MinPasswordLength)
                    message = Languages.LoginPasswordLength;
            }

            if (message != null)
            {
                lbError.Text = message;
                focus.Focus();
                return false;
            }
            lbError.Text = string.Empty;
            return true;
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            if (!CheckInput())
                return;

            LoginForm.IsLoading = true;
            LoginForm.ShowProcessing();
            IAsyncTask task = ServicesCenter.MemberService.Login(tbEmail.Text.Trim(), tbPassword.Text, null);
            task.Completed += new AsyncTaskCompletedEventHandler(task_LoginCompleted);
        }

        void task_LoginCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            // The login task may complete off the UI thread.
            this.SafeInvoke(new AsyncTaskCompletedEventHandler(OnSafeLogon), sender, e);
        }

        void OnSafeLogon(object sender, AsyncTaskCompletedEventArgs e)
        {
            LoginForm.IsLoading = false;
            if (e.Status == TaskCompletedStatus.Success)
            {
                // The password is not kept once it has been used.
                tbPassword.Text = string.Empty;
                LoginForm.ShowSuccess((e.Result as IMember) ?? ServicesCenter.CurrentMember);
            }
            else
            {
                LoginForm.ShowFail(e.ErrorCode, e.ErrorText);
            }
        }

        /// <summary>
        /// Signs the remembered account in without asking and returns that task. On success a
        /// visible form shows the success page; a failure leaves a visible form on this page. A
        /// hidden form closes either way, and the caller follows the returned task.
        /// </summary>
        internal IAsyncTask AutoLogin(IWin32Window owner)
        {
            IAsyncTask task = ServicesCenter.MemberService.AutoLogin(null);
            task.Completed += new AsyncTaskCompletedEventHandler(task_AutoLoginCompleted);
            return task;
        }

        void task_AutoLoginCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            // Marshalled through the form: it has a window even while hidden, this page may not.
            LoginForm form = LoginForm;
            if (form != null && !form.IsDisposed && !form.Disposing)
            {
                form.SafeInvoke(new AsyncTaskCompletedEventHandler(OnSafeAutoLogon), sender, e);
            }
        }

        void OnSafeAutoLogon(object sender, AsyncTaskCompletedEventArgs e)
        {
            LoginForm form = LoginForm;
            if (form.IsDisposed || form.Disposing)
                return;

            if (!form.Visible)
            {
                form.Close();
                form.Dispose();
            }
            else if (e.Status == TaskCompletedStatus.Success)
            {
                form.ShowSuccess((e.Result as IMember) ?? ServicesCenter.CurrentMember);
            }
            else if (!string.IsNullOrEmpty(ServicesCenter.CurrentMember.Id))
            {
                // Only a remembered account has something to report; without one the form is
                // simply the sign-in page.
                form.ShowLogin(ServicesCenter.CurrentMember.Email);
                lbError.Text = e.ErrorText ?? string.Empty;
            }
        }

        private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                btnLogin.PerformClick();
            }
        }

        private void btnEye_Click(object sender, EventArgs e)
        {
            // Toggles between hidden and plain text, so a registration code can be checked.
            tbPassword.PasswordChar = tbPassword.PasswordChar == '\0' ? '*' : '\0';
            btnEye.ToolTip = tbPassword.PasswordChar == '\0' ? Languages.LoginEyeTooltipHiden : Languages.LoginEyeTooltipShow;
        }

        private void linkRegister_LinkClicked(object sender, GLinkLabelLinkClickedEventArgs e)
        {
            LoginForm.ShowRegister();
        }

        private void btnFacebook_Click(object sender, EventArgs e)
        {
            LoginForm.ShowThirdPartLogin(ThirdPartyLoginType.Facebook);
        }

        private void btnTwitter_Click(object sender, EventArgs e)
        {
            LoginForm.ShowThirdPartLogin(ThirdPartyLoginType.Twitter);
        }

        private void btnGoogle_Click(object sender, EventArgs e)
        {
            LoginForm.ShowThirdPartLogin(ThirdPartyLoginType.Google);
        }

        LoginForm loginForm;
        /// <summary>
        /// Cached on first use; the page is always hosted in a LoginForm.
        /// </summary>
        internal LoginForm LoginForm
        {
            get
            {
                if (loginForm == null)
                    loginForm = (LoginForm)FindForm();
                return loginForm;
            }
        }
    }
}
