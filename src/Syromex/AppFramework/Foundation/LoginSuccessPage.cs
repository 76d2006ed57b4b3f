using System;
using System.ComponentModel;
using System.Windows.Forms;
using Syromex.AppFramework.Services;
using WUL.Ctrls;

namespace Syromex.AppFramework.Foundation
{
    /// <summary>
    /// Shows the member who has just signed in; OK ends the login dialog with DialogResult.OK.
    /// </summary>
    [ToolboxItem(true)]
    public partial class LoginSuccessPage : GUserControl
    {
        IMember member;

        public LoginSuccessPage()
        {
            InitializeComponent();
        }

        internal IMember Member
        {
            set
            {
                member = value;
                LoadMemberText();
            }
        }

        protected override void OnLanguageChanged(EventArgs args)
        {
            base.OnLanguageChanged(args);
            lbTitle.Text = Languages.INF_Welcome;
            btnOK.Text = Languages.INF_Ok;
            LoadMemberText();
        }

        /// <summary>
        /// The greeting prefers the nickname, then the user name, then the e-mail address.
        /// </summary>
        void LoadMemberText()
        {
            if (member == null)
            {
                lbName.Text = lbEmail.Text = string.Empty;
                return;
            }
            string name = member.NickName;
            if (string.IsNullOrEmpty(name))
                name = member.UserName;
            if (string.IsNullOrEmpty(name))
                name = member.Email;
            lbName.Text = string.Format("{0}, {1}", Languages.INF_Hi, name);
            lbEmail.Text = member.Email;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The login dialog is modal for PurchaseForm.CheckUserIsLogin, which tests for OK.
            Form form = FindForm();
            if (form != null)
            {
                form.DialogResult = DialogResult.OK;
                form.Close();
            }
        }
    }
}
