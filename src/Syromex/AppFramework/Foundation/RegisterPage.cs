/*
 * Checks the new account's e-mail and password entries, then asks the member service to register,
 * and hands the outcome to the hosting LoginForm. A click on Register runs CheckInput first. Only
 * when every check passes does it disable the button, mark the form as loading and show the
 * processing page. The task's completion is marshalled back to the UI thread through SafeInvoke.
 * OnSafeRegistered then re-enables the button, clears the loading state and shows the success or
 * fail page.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;
using WUL.Ctrls;

namespace Syromex.AppFramework.Foundation
{
    /// <summary>
    /// Account creation with e-mail, password and its repeat, and the privacy-policy tick. It works
    /// through its LoginForm, which shows the processing, success and fail pages.
    /// </summary>
    [ToolboxItem(true)]
    public partial class RegisterPage : GUserControl
    {
        const int MaxEmailLength = 100;
        const int MinPasswordLength = 6;
        /// <summary>
        /// Registration also caps the password at 16 characters, where the sign-in page checks only
        /// the minimum of 6; a 17-character password fails with RegPasswordLength.
        /// </summary>
        const int MaxPasswordLength = 16;

        public RegisterPage()
        {
            InitializeComponent();
        }

        protected override void OnLanguageChanged(EventArgs args)
        {
            base.OnLanguageChanged(args);
            tbRepeat.PlaceHolderText = Languages.RegisterPagePasswordRepeat;
            linkLogin.Text = "<a>" + Languages.INF_SIGNIN + "</a>";
        }

        /// <summary>
        /// Each check stops at the first failure, shows its message and moves focus to that box.
        /// </summary>
        bool CheckInput()
        {
            string email = tbEmail.Text.Trim();
            string password = tbPassword.Text;
            string message = null;
            // Focus starts on the e-mail box, so the three e-mail checks need not set it; each
            // later check moves it to its own control.
            Control focus = tbEmail;
            if (email.Length == 0)
                message = Languages.INF_EmailNull;
            else if (email.Length > MaxEmailLength)
                message = Languages.INF_EmailLength;
            else if (!Validator.IsEmail(email))
                message = Languages.RegisterPageEmailError;
            else if (password.Length == 0)
            {
                message = Languages.LoginRequiredPassword;
                focus = tbPassword;
            }
            else if (password.Length < MinPasswordLength || password.Length > MaxPasswordLength)
            {
                message = Languages.RegPasswordLength;
                focus = tbPassword;
            }
            else if (IsSimplePassword(password))
            {
                message = Languages.RegisterPagePasswordSimple;
                focus = tbPassword;
            }
            else if (tbRepeat.Text.Length == 0)
            {
                message = Languages.RegisterPagePasswordRepeat;
                focus = tbRepeat;
            }
            // The comparison is case-sensitive, as on the change-password page.
            else if (!string.Equals(password, tbRepeat.Text, StringComparison.InvariantCulture))
            {
                message = Languages.RegisterPagePasswordMatch;
                focus = tbRepeat;
            }
            else if (!cbPrivacy.Checked)
            {
                message = Languages.RegisterPagePrivacyPolicy;
                focus = cbPrivacy;
            }

            if (message != null)
            {
                ShowError(message);
                focus.Focus();
                return false;
            }
            // Clearing the label removes a message left by an earlier failed attempt.
            ShowError(string.Empty);
            return true;
        }

        /// <summary>
        /// A password is too simple when it is one repeated character or a run of consecutive
        /// characters, such as "aaaaaa", "123456" or "fedcba".
        /// </summary>
        static bool IsSimplePassword(string password)
        {
            bool same = true, up = true, down = true;
            // The length check runs before this call, so the password here has 6 to 16 characters
            // and the loop always compares at least five pairs of neighbours.
            for (int i = 1; i < password.Length; i++)
            {
                // The steps are differences of character codes. "abcdef" gives 1 every time, so up
                // stays true and the password is rejected. In "abcdeg" the last step is 2, so all
                // three flags end false and the password is accepted.
                int step = password[i] - password[i - 1];
                same &= step == 0;
                up &= step == 1;
                down &= step == -1;
            }
            return same || up || down;
        }

        void ShowError(string message)
        {
            lbError.Text = message;
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            if (!CheckInput())
                return;

            // The button stays disabled until OnSafeRegistered re-enables it, so a second click
            // cannot send another register request while one is pending.
            btnRegister.Enabled = false;
            LoginForm.IsLoading = true;
            LoginForm.ShowProcessing();
            // The e-mail is trimmed as in the check, but the password is sent exactly as typed.
            IAsyncTask task = ServicesCenter.MemberService.Register(tbEmail.Text.Trim(), tbPassword.Text, null);
            task.Completed += new AsyncTaskCompletedEventHandler(task_RegisterCompleted);
        }

        void task_RegisterCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            // The task may complete off the UI thread.
            this.SafeInvoke(new AsyncTaskCompletedEventHandler(OnSafeRegistered), sender, e);
        }

        void OnSafeRegistered(object sender, AsyncTaskCompletedEventArgs e)
        {
            btnRegister.Enabled = true;
            LoginForm.IsLoading = false;
            if (e.Status == TaskCompletedStatus.Success)
            {
                // Both password boxes are cleared only on success; after a failure they keep their
                // text for another attempt.
                tbPassword.Text = tbRepeat.Text = string.Empty;
                LoginForm.ShowSuccess((e.Result as IMember) ?? ServicesCenter.CurrentMember);
            }
            else
            {
                LoginForm.ShowFail(e.ErrorCode, e.ErrorText);
            }
        }

        private void linkLogin_LinkClicked(object sender, GLinkLabelLinkClickedEventArgs e)
        {
            LoginForm.ShowLogin(null);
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
