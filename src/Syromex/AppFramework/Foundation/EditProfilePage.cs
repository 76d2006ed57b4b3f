using System;
using System.ComponentModel;
using System.Windows.Forms;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;
using WUL.Ctrls;

namespace Syromex.AppFramework.Foundation
{
    /// <summary>
    /// Edits the nickname, first and last name of the signed-in member. Like its sibling pages it
    /// raises PageIndex_Switch with the boxed PageSwitchIndex as sender.
    /// </summary>
    [ToolboxItem(true)]
    public partial class EditProfilePage : GUserControl
    {
        IMember member;

        public EditProfilePage()
        {
            InitializeComponent();
            member = ServicesCenter.CurrentMember;
        }

        public event EventHandler PageIndex_Switch;

        protected override void OnLanguageChanged(EventArgs args)
        {
            base.OnLanguageChanged(args);
            this.btnTabProfile.Text = this.btnSave.Text = Languages.INF_EDITPROFILE;
            this.btnTabChangepassword.Text = Languages.INF_CHANGEPASSWORD;
            this.btnCancel.Text = Languages.INF_Cancel;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // The page is reused; it shows the member's current data each time it appears.
            if (Visible)
            {
                LoadMember();
            }
        }

        void LoadMember()
        {
            this.lbEmail.Text = member.Email;
            this.tbNickName.Text = member.NickName ?? string.Empty;
            this.tbFirstName.Text = member.FirstName ?? string.Empty;
            this.tbLastName.Text = member.LastName ?? string.Empty;
            this.lbErrorNickName.Visible = false;
            this.lbErrMsg.Text = string.Empty;
            // A third-party account has no password to change.
            this.btnTabChangepassword.Enabled = !member.IsThirdPartyLogin;
        }

        void RaisePageSwitch(PageSwitchIndex index)
        {
            if (PageIndex_Switch != null)
                PageIndex_Switch(index, EventArgs.Empty);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The nickname is required; first and last name may stay empty.
            this.lbErrorNickName.Visible = string.IsNullOrEmpty(this.tbNickName.Text.Trim());
            if (this.lbErrorNickName.Visible)
            {
                this.lbErrMsg.Text = Languages.INF_NameNull;
                this.tbNickName.Focus();
                return;
            }

            this.lbErrMsg.Text = string.Empty;
            // Disabled until the completion handler runs, so a second click cannot start another
            // request.
            this.btnSave.Enabled = false;
            IAsyncTask task = ServicesCenter.MemberService.UpdateProfile(this.tbNickName.Text.Trim(), this.tbFirstName.Text.Trim(), this.tbLastName.Text.Trim(), null);
            task.Completed += new AsyncTaskCompletedEventHandler(UpdateProfileCompleted);
        }

        private void UpdateProfileCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            this.SafeInvoke(new AsyncTaskCompletedEventHandler(SafeUpdateProfileCompleted), sender, e);
        }

        private void SafeUpdateProfileCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            this.btnSave.Enabled = true;
            RaisePageSwitch(e.Status == TaskCompletedStatus.Success ? PageSwitchIndex.PAGE_EDITPROFILESUCCESS : PageSwitchIndex.PAGE_EDITPROFILEFAIL);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            RaisePageSwitch(PageSwitchIndex.PAGE_LICENSE);
        }

        private void btnTabChangepassword_Click(object sender, EventArgs e)
        {
            RaisePageSwitch(PageSwitchIndex.PAGE_CHANGEPASSWORD);
        }
    }
}
