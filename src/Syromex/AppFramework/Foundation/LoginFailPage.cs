/*
 * A login failure page. SetError stores the error code and picks the text, swapping in localized
 * strings for code 471 and for codes 0 and 502. OnLanguageChanged uses the stored code to reapply
 * those strings. The button asks the hosting LoginForm to show the sign-in page again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syromex.AppFramework.Common;
using WUL.Ctrls;

namespace Syromex.AppFramework.Foundation
{
    [ToolboxItem(true)]
    public partial class LoginFailPage : GUserControl
    {
        public LoginFailPage()
        {
            InitializeComponent();
            // Replaces the designer link colors with the RGB triple from System.Const.LinkColor.
            linkErrorText.ActiveLinkColor = linkErrorText.LinkColor = System.Drawing.Color.FromArgb(System.Const.LinkColor[0], System.Const.LinkColor[1], System.Const.LinkColor[2]);    
        }

        /// <summary>
        /// Only codes 0, 502 and 471 map to a localized string, so only they are refreshed when
        /// the language changes.
        /// </summary>
        protected override void OnLanguageChanged(EventArgs args)
        {
            base.OnLanguageChanged(args);

            //多轸语言下，Sorry，you are offline，通过 IWebService.GetLastError 仍 然保持中文
            if (errCode == 0 || errCode == 502)
                linkErrorText.Text = Languages.INF_InternetFailed + "<a> </a>";
            if (errCode == 471)
                linkErrorText.Text = Languages.LoginAuthorizationFailed + "<a> </a>";
        }

        /// <summary>
        /// Kept so OnLanguageChanged knows which localized text to reapply; 0 until SetError is
        /// called.
        /// </summary>
        int errCode = 0;
        internal void SetError(int errCode, string msg)
        {
            this.errCode = errCode;
            if (errCode == 471)
                msg = Languages.LoginAuthorizationFailed;

            if (errCode == 0 || errCode == 502)
                msg = Languages.INF_InternetFailed;

            // Adds an empty link segment unless the text already has one; for example, "Timeout"
            // becomes "Timeout<a> </a>", while "See <a>help</a>" is kept as is.
            linkErrorText.Text = msg + (msg.Contains("<a>") ? string.Empty : "<a> </a>");
        }

        private void btnReLogin_Click(object sender, EventArgs e)
        {
            LoginForm.ShowLogin(null);
        }

        LoginForm loginForm;
        internal LoginForm LoginForm
        {
            get
            {
                // Cached on first use; if the page is not yet in a form, FindForm gives null and
                // the lookup is retried on the next call.
                if (loginForm == null)
                    loginForm = (LoginForm)FindForm();
                return loginForm;
            }
        }
    }
}
