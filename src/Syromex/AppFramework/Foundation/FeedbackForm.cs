/*
 * Collects a feedback message (email, description, an optional image and optional log files) and
 * sends it through SupportServices as an asynchronous task, moving a four-page wizard from input
 * to loading to success or error. On submit, the email and description are checked first; if the
 * product's log paths are not already one zip, they are packed into a temporary zip. The task's
 * Completed handler deletes any returned temporary file and then updates the page. The `timer`
 * field is shared by the two-second tip fade and the two-second auto-close after success. Member
 * events are subscribed in OnLoad and removed in Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Controls.Controlers.Validation;
using WUL.Ctrls;
using WUL.Zip;

using Syromex.AppFramework.Common;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;

using Timer = System.Threading.Timer;

namespace Syromex.AppFramework.Foundation
{
    public class FeedbackForm : WAFMainForm
    {
        private string imagePath;
        private TipsControl tipsControl;
        private Timer timer;

        public FeedbackForm()
        {
            InitializeComponent();
            // Overrides the designer's link colours with the red, green and blue values at indices
            // 0, 1 and 2 of Const.LinkColor.
            linkHelp.ActiveLinkColor = linkHelp.LinkColor = linkSupport.ActiveLinkColor = linkSupport.LinkColor = Color.FromArgb(Const.LinkColor[0], Const.LinkColor[1], Const.LinkColor[2]);
            IsShowSettings = false;
            wizardControl.ActivePage = wpInput;
        }

        protected override void OnLanguageChanged(EventArgs args)
        {
            // Resets the error detail so it follows the newly chosen language.
            lbErrorDetail.Text = Languages.INF_InternetFailed;
            base.OnLanguageChanged(args);
        }

        #region Member Support

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // These subscriptions are removed in Dispose. Each handler routes through SafeInvoke
            // before it touches controls.
            ServicesCenter.MemberInfoChanged += OnMemberInfoChanged;
            ServicesCenter.MemberStatusChanged += OnMemberStatusChanged;
            RefreshInfo();
        }

        void OnMemberStatusChanged(object sender, AsyncTaskCompletedEventArgs e)
        {
            var handler = new AsyncTaskCompletedEventHandler(OnSafeMemberStatusChanged);
            SafeInvoke(handler, sender, e);
        }

        void OnSafeMemberStatusChanged(object sender, AsyncTaskCompletedEventArgs e)
        {
            RefreshInfo();
        }

        void OnMemberInfoChanged(object sender, EventArgs e)
        {
            SafeInvoke(new EventHandler(OnSafeInfoChanged), sender, e);
        }

        void OnSafeInfoChanged(object sender, EventArgs e)
        {
            RefreshInfo();
        }

        void RefreshInfo()
        {
            IMember member = ServicesCenter.CurrentMember;
            // Overwrites whatever the user typed in the email box whenever member info or status
            // changes, as well as on load.
            tbEmail.Text = member.Email;
        }

        #endregion

        private void timer_CloseTick(object state)
        {
            SafeInvoke(new MethodInvoker(ClearTips));
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Writes the trimmed text back, so the validation below and the value sent use the
            // same string.
            tbEmail.Text = tbEmail.Text.Trim();
            ClearTips();
            string tips = null;
            if (tbEmail.Text.Length < 1)
            {
                tips = Languages.INF_EmailNull;
            }
            else if (!Validator.IsEmail(tbEmail.Text))
            {
                tips = Languages.RegisterPageEmailError;
            }
            if (tips != null)
            {
                tipsControl = TipsControl.ShowTips(tbEmail, tips, TipsControl.TipsColor.Red);
                // One-shot timer: it fires once after 2000 ms, and a period of -1 disables
                // repeats. Its callback runs off the UI thread, which is why timer_CloseTick goes
                // through SafeInvoke.
                timer = new Timer(timer_CloseTick, null, 2000, -1);
                tbEmail.Focus();
                return;
            }
            bool bInvalid = false;
            bool bDescriptionEmpty = !Validator.ControlTextRequired(tbDescription, 1);
            if (bDescriptionEmpty)
                tips = Languages.FeedbackPageContentNull;
            else
            {
                // The description must be at least 10 characters. For example, "crash" (5) shows
                // the too-short tip, and "app crashes" (11) passes.
                bInvalid = tbDescription.Text.Length < 10;
                if (bInvalid)
                    tips = Languages.FeedbackPageContentLess;
            }
            if (tips != null)
            {
                tipsControl = TipsControl.ShowTips(tbDescription, tips, TipsControl.TipsColor.Red);
                timer = new Timer(timer_CloseTick, null, 2000, -1);
                tbDescription.Focus();
                return;
            }

            IProduction prod = ServicesCenter.CurrenProduction;

            string imgPath = string.Empty;
            string logPath = string.Empty;
            string tempLogPath = string.Empty;
            // The image is sent only while its panel is visible. btnDeleteFile hides the panel but
            // leaves imagePath set, so a deleted image yields an empty imgPath here.
            if (flpFile.Visible)
            {
                imgPath = imagePath;
            }
            if (lbLogIntoduce.Checked)
            {
                string oldLogPath = string.Empty;
                if (prod != null)
                {
                    oldLogPath = prod.LogPaths;
                }
                if (!string.IsNullOrEmpty(oldLogPath))
                {
                    // Paths are separated by ';'. "app.zip" alone is sent as is and leaves
                    // tempLogPath empty. "a.log;b.log" is packed into a new temp zip. "app.zip;"
                    // splits into two entries and is also repacked.
                    string[] oldLogPaths = oldLogPath.Split(new[] { ';' });
                    if (oldLogPaths.Length > 0)
                    {
                        // Compares the extension case-insensitively, so ".ZIP" and ".zip" both
                        // count as an existing archive.
                        if (oldLogPaths.Length == 1 && string.Equals(Path.GetExtension(oldLogPaths[0]).TrimStart('.'), "zip", StringComparison.CurrentCultureIgnoreCase))
                        {
                            logPath = oldLogPaths[0];
                        }
                        else
                        {
                            // Only a zip created here is put in tempLogPath. That marks it as
                            // temporary and passes it to SendFeedBack alongside logPath.
                            logPath = tempLogPath = PathUtils.GetTempFileName("Log", "zip", string.Empty);
                            using (ZipFile zf = ZipFile.Create(logPath))
                            {
                                zf.BeginUpdate();
                                foreach (string oldLog in oldLogPaths)
                                {
                                    // Missing files, including the empty entry a trailing ';'
                                    // leaves, are skipped. The entry name is just the file name,
                                    // without its folder.
                                    if (File.Exists(oldLog))
                                    {
                                        zf.Add(new StaticDiskDataSource(oldLog, FileShare.ReadWrite), Path.GetFileName(oldLog));
                                    }
                                }
                                zf.CommitUpdate();
                            }
                        }
                    }
                }
            }
            // The loading page is shown before the send starts, so the input page cannot be
            // submitted again while the task runs.
            wizardControl.ActivePage = wpLoading;
            IAsyncTask task = new SupportServices().SendFeedBack(prod, tbEmail.Text, tbDescription.Text, imgPath, logPath, tempLogPath);
            task.Completed += OnSendCompleted;

        }


        void OnSendCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            // Any non-empty string returned as UserState is deleted. This runs before SafeInvoke,
            // on whichever thread raises Completed.
            string logPath = e.UserState as string;
            if (!string.IsNullOrEmpty(logPath))
            {
                FileUtils.SafeDeleteFile(logPath);
            }
            SafeInvoke(new AsyncTaskCompletedEventHandler(OnSafeSendCompleted), sender, e);
        }

        void OnSafeSendCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            if (e.Status == TaskCompletedStatus.Success)
            {
                wizardControl.ActivePage = wpSuccess;
                // After the success page has shown for 2000 ms, timer_Tick closes the form with
                // DialogResult.OK.
                timer = new Timer(timer_Tick, null, 2000, -1);
            }
            else
            {
                lbErrorDetail.Text = Languages.INF_InternetFailed;
                wizardControl.ActivePage = wpError;
                // The user sees only the generic message. The error code and text go to the trace
                // output.
                System.Diagnostics.Trace.WriteLine(string.Format("ErrorCode:{0}, ErrorText:{1}", e.ErrorCode, e.ErrorText), "FeedbackForm.OnSendCompleted");
            }
        }

        private void timer_Tick(object state)
        {
            // The one-shot timer is disposed from inside its own callback. The form is then closed
            // through SafeInvoke.
            timer.Dispose();
            SafeInvoke(new MethodInvoker(delegate
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }));
        }

        private void btnAddimages_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.ShowHelp = true;
                dlg.CheckFileExists = true;
                dlg.Filter = Languages.INF_ImageFilter;

                if (dlg.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    // The full path is kept for the send, and the label shows only the file name.
                    imagePath = dlg.FileName;
                    lbFileName.Text = Path.GetFileName(dlg.FileName);
                    flpFile.Show();
                }
            }
        }

        private void btnDeleteFile_Click(object sender, EventArgs e)
        {
            flpFile.Hide();
        }

        #region Error Page

        private void btnReSubmit_Click(object sender, EventArgs e)
        {
            // Returns to the input page with the typed email and description still in place, so
            // the user can submit again.
            wizardControl.ActivePage = wpInput;
        }

        private void linkSupport_LinkClicked(object sender, GLinkLabelLinkClickedEventArgs e)
        {
            WBHelper.OpenUrl(ServicesCenter.CurrenProduction.GetLink(ProductionLinkType.Support), true);
        }

        #endregion

        private void linkHelp_LinkClicked(object sender, GLinkLabelLinkClickedEventArgs e)
        {
            // Opens the same Support link as linkSupport on the error page.
            WBHelper.OpenUrl(ServicesCenter.CurrenProduction.GetLink(ProductionLinkType.Support), true);
        }

        private void ClearTips()
        {
            // The checks keep an already disposed or disposing tip from being disposed twice.
            if (tipsControl != null && !tipsControl.Disposing && !tipsControl.IsDisposed)
            {
                tipsControl.Dispose();
            }
            tipsControl = null;
            // A pending tip timer stops here; each submit clears first, so no timer is overwritten
            // while it still runs.
            if (timer != null)
                timer.Dispose();
        }

        /// <summary>
        /// Besides disposing components, this unhooks the member events so ServicesCenter no longer
        /// calls into this form, and stops any pending timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                ServicesCenter.MemberInfoChanged -= OnMemberInfoChanged;
                ServicesCenter.MemberStatusChanged -= OnMemberStatusChanged;
                if (timer != null)
                    timer.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        private IContainer components;
        private GWizardControl wizardControl;
        private GWizardPage wpInput;
        private GLinkLabel linkHelp;
        private GTextBox tbDescription;
        private GTextBox tbEmail;
        private GButton btnSubmit;
        private GCheckBox lbLogIntoduce;
        private GButton btnAddimages;
        private GFlowLayoutPanel flpFile;
        private GLabel lbFileName;
        private GButton btnDeleteFile;
        private GImage imgEmail;
        private GImage imgEdit;
        private GWizardPage wpError;
        private GWizardPage wpSuccess;
        private GWizardPage wpLoading;
        private GImage imgProcessing;
        private GLinkLabel linkSupport;
        private GButton btnReSubmit;
        private GLabel lbErrorDetail;
        private GLabel lbError;
        private GImage imgError;
        private GLabel lbInstructions;
        private GImage imgLogo;

        /// <summary>
        /// Builds the layout. The four wizard pages are added in the order input, success, error,
        /// loading. The image panel starts hidden and the log checkbox starts checked, so logs are
        /// attached by default.
        /// </summary>
        private void InitializeComponent()
        {
            wizardControl = new WUL.Ctrls.GWizardControl();
            wpError = new WUL.Ctrls.GWizardPage();
            linkSupport = new WUL.Ctrls.GLinkLabel();
            btnReSubmit = new WUL.Ctrls.GButton();
            lbErrorDetail = new WUL.Ctrls.GLabel();
            lbError = new WUL.Ctrls.GLabel();
            imgError = new WUL.Ctrls.GImage();
            wpInput = new WUL.Ctrls.GWizardPage();
            linkHelp = new WUL.Ctrls.GLinkLabel();
            tbDescription = new WUL.Ctrls.GTextBox();
            tbEmail = new WUL.Ctrls.GTextBox();
            btnSubmit = new WUL.Ctrls.GButton();
            lbLogIntoduce = new WUL.Ctrls.GCheckBox();
            btnAddimages = new WUL.Ctrls.GButton();
            flpFile = new WUL.Ctrls.GFlowLayoutPanel();
            lbFileName = new WUL.Ctrls.GLabel();
            btnDeleteFile = new WUL.Ctrls.GButton();
            imgEmail = new WUL.Ctrls.GImage();
            imgEdit = new WUL.Ctrls.GImage();
            wpSuccess = new WUL.Ctrls.GWizardPage();
            lbInstructions = new WUL.Ctrls.GLabel();
            imgLogo = new WUL.Ctrls.GImage();
            wpLoading = new WUL.Ctrls.GWizardPage();
            imgProcessing = new WUL.Ctrls.GImage();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
            this.wizardControl.SuspendLayout();
            this.wpError.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgError)).BeginInit();
            this.wpInput.SuspendLayout();
            this.flpFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgEdit)).BeginInit();
            this.wpSuccess.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgLogo)).BeginInit();
            this.wpLoading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgProcessing)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.ActivePage = this.wpInput;
            this.wizardControl.Location = new System.Drawing.Point(11, 47);
            this.wizardControl.Name = "wizardControl";
            this.wizardControl.Pages.Add(this.wpInput);
            this.wizardControl.Pages.Add(this.wpSuccess);
            this.wizardControl.Pages.Add(this.wpError);
            this.wizardControl.Pages.Add(this.wpLoading);
            this.wizardControl.Size = new System.Drawing.Size(814, 504);
            this.wizardControl.TabStop = true;
            // 
            // wpError
            // 
            this.wpError.GControls.Add(this.linkSupport);
            this.wpError.GControls.Add(this.btnReSubmit);
            this.wpError.GControls.Add(this.lbErrorDetail);
            this.wpError.GControls.Add(this.lbError);
            this.wpError.GControls.Add(this.imgError);
            this.wpError.Location = new System.Drawing.Point(0, 0);
            this.wpError.Name = "wpError";
            this.wpError.Size = new System.Drawing.Size(814, 504);
            this.wpError.TabStop = false;
            // 
            // linkSupport
            // 
            this.linkSupport.ActiveLinkColor = System.Drawing.Color.FromArgb(0, 157, 223);
            this.linkSupport.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.linkSupport.AutoHeight = true;
            this.linkSupport.Font = new System.Drawing.Font("Tahoma", 9F);
            this.linkSupport.ForeColor = System.Drawing.Color.FromArgb(0x45, 0x45, 0x45);
            this.linkSupport.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkSupport.LinkColor = System.Drawing.Color.FromArgb(0, 157, 223);
            this.linkSupport.Location = new System.Drawing.Point(2, 466);
            this.linkSupport.Name = "linkSupport";
            this.linkSupport.Size = new System.Drawing.Size(811, 16);
            this.linkSupport.TabIndex = 11;
            this.linkSupport.TabStop = true;
            this.linkSupport.Text = @"Send feedback to Syromex Support, or look for <a>online support</a>";
            this.linkSupport.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkSupport.UseCompatibleTextRendering = true;
            this.linkSupport.LinkClicked += new WUL.Ctrls.GLinkLabelLinkClickedEventHandler(this.linkSupport_LinkClicked);
            // 
            // btnReSubmit
            // 
            this.btnReSubmit.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnReSubmit.AutoSize = true;
            this.btnReSubmit.BackgroundSkin = "ButtonBigBlue";
            this.btnReSubmit.Font = new System.Drawing.Font("Tahoma", 10F);
            this.btnReSubmit.Location = new System.Drawing.Point(339, 424);
            this.btnReSubmit.MinimumSize = new System.Drawing.Size(137, 32);
            this.btnReSubmit.Name = "btnReSubmit";
            this.btnReSubmit.Size = new System.Drawing.Size(137, 32);
            this.btnReSubmit.TabIndex = 8;
            this.btnReSubmit.Text = "Submit Again";
            this.btnReSubmit.Click += new System.EventHandler(this.btnReSubmit_Click);
            // 
            // lbErrorDetail
            // 
            this.lbErrorDetail.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbErrorDetail.AutoSize = true;
            this.lbErrorDetail.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lbErrorDetail.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.lbErrorDetail.Location = new System.Drawing.Point(374, 245);
            this.lbErrorDetail.Name = "lbErrorDetail";
            this.lbErrorDetail.Size = new System.Drawing.Size(67, 17);
            this.lbErrorDetail.TabIndex = 7;
            this.lbErrorDetail.Text = "Error Info";
            this.lbErrorDetail.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbError
            // 
            this.lbError.AutoHeight = true;
            this.lbError.AutoSize = true;
            this.lbError.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lbError.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.lbError.Location = new System.Drawing.Point(285, 221);
            this.lbError.Name = "lbError";
            this.lbError.Size = new System.Drawing.Size(245, 19);
            this.lbError.TabIndex = 10;
            this.lbError.Text = "Oops, submission failed!";
            this.lbError.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // imgError
            // 
            this.imgError.Location = new System.Drawing.Point(376, 148);
            this.imgError.Name = "imgError";
            this.imgError.Size = new System.Drawing.Size(62, 62);
            this.imgError.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgError.SkinName = "ImageStatus(1)";
            this.imgError.TabIndex = 9;
            // 
            // wpInput
            // 
            this.wpInput.GControls.Add(this.linkHelp);
            this.wpInput.GControls.Add(this.tbDescription);
            this.wpInput.GControls.Add(this.tbEmail);
            this.wpInput.GControls.Add(this.btnSubmit);
            this.wpInput.GControls.Add(this.lbLogIntoduce);
            this.wpInput.GControls.Add(this.btnAddimages);
            this.wpInput.GControls.Add(this.flpFile);
            this.wpInput.GControls.Add(this.imgEmail);
            this.wpInput.GControls.Add(this.imgEdit);
            this.wpInput.Location = new System.Drawing.Point(0, 0);
            this.wpInput.Name = "wpInput";
            this.wpInput.Size = new System.Drawing.Size(814, 504);
            this.wpInput.TabStop = false;
            // 
            // linkHelp
            // 
            this.linkHelp.ActiveLinkColor = System.Drawing.Color.FromArgb(0, 157, 223);
            this.linkHelp.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.linkHelp.AutoHeight = true;
            this.linkHelp.Font = new System.Drawing.Font("Tahoma", 10F);
            this.linkHelp.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.linkHelp.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkHelp.LinkColor = System.Drawing.Color.FromArgb(0, 157, 223);
            this.linkHelp.Location = new System.Drawing.Point(3, 75);
            this.linkHelp.Name = "linkHelp";
            this.linkHelp.Size = new System.Drawing.Size(810, 18);
            this.linkHelp.TabIndex = 2;
            this.linkHelp.TabStop = true;
            this.linkHelp.Text = @"Send feedback to Syromex Support, or look for <a>online support</a>";
            this.linkHelp.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.linkHelp.UseCompatibleTextRendering = true;
            this.linkHelp.LinkClicked += new WUL.Ctrls.GLinkLabelLinkClickedEventHandler(this.linkHelp_LinkClicked);
            // 
            // tbDescription
            // 
            this.tbDescription.AutoSize = false;
            this.tbDescription.BackColor = System.Drawing.Color.White;
            this.tbDescription.Font = new System.Drawing.Font("Tahoma", 10F);
            this.tbDescription.ForeColor = System.Drawing.Color.FromArgb(183, 184, 187);
            this.tbDescription.Location = new System.Drawing.Point(162, 166);
            this.tbDescription.Multiline = true;
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.Padding = new System.Windows.Forms.Padding(50, 12, 8, 3);
            this.tbDescription.PlaceHolderStyle = WUL.Ctrls.PlaceHolderStyle.FocusHide;
            this.tbDescription.PlaceHolderText = "Type content here";
            this.tbDescription.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.tbDescription.Size = new System.Drawing.Size(491, 139);
            this.tbDescription.TabIndex = 1;
            this.tbDescription.TabStop = true;
            // 
            // tbEmail
            // 
            this.tbEmail.BackColor = System.Drawing.Color.White;
            this.tbEmail.Font = new System.Drawing.Font("Tahoma", 10F);
            this.tbEmail.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.tbEmail.Location = new System.Drawing.Point(162, 123);
            this.tbEmail.MaxLength = 128;
            this.tbEmail.Name = "tbEmail";
            this.tbEmail.Padding = new System.Windows.Forms.Padding(50, 12, 8, 3);
            this.tbEmail.PlaceHolderStyle = WUL.Ctrls.PlaceHolderStyle.FocusHide;
            this.tbEmail.PlaceHolderText = "Email";
            this.tbEmail.Size = new System.Drawing.Size(491, 43);
            this.tbEmail.TabStop = true;
            // 
            // btnSubmit
            // 
            this.btnSubmit.BackgroundSkin = "ButtonBigBlue";
            this.btnSubmit.Font = new System.Drawing.Font("Tahoma", 10F);
            this.btnSubmit.Location = new System.Drawing.Point(334, 437);
            this.btnSubmit.MinimumSize = new System.Drawing.Size(146, 32);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(146, 32);
            this.btnSubmit.TabIndex = 4;
            this.btnSubmit.Text = "Send";
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // lbLogIntoduce
            // 
            this.lbLogIntoduce.AutoSize = true;
            this.lbLogIntoduce.Checked = true;
            this.lbLogIntoduce.CheckState = System.Windows.Forms.CheckState.Checked;
            this.lbLogIntoduce.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lbLogIntoduce.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.lbLogIntoduce.Location = new System.Drawing.Point(162, 344);
            this.lbLogIntoduce.Name = "lbLogIntoduce";
            this.lbLogIntoduce.Size = new System.Drawing.Size(347, 18);
            this.lbLogIntoduce.TabIndex = 3;
            this.lbLogIntoduce.TabStop = true;
            this.lbLogIntoduce.Text = @"attach the log file (check the box to send it automatically)";
            this.lbLogIntoduce.WordWrap = true;
            // 
            // btnAddimages
            // 
            this.btnAddimages.AutoSize = true;
            this.btnAddimages.BackgroundSkin = "ButtonSmallBalck";
            this.btnAddimages.Font = new System.Drawing.Font("Tahoma", 9F);
            this.btnAddimages.Location = new System.Drawing.Point(167, 311);
            this.btnAddimages.MinimumSize = new System.Drawing.Size(90, 26);
            this.btnAddimages.Name = "btnAddimages";
            this.btnAddimages.Size = new System.Drawing.Size(90, 26);
            this.btnAddimages.TabIndex = 2;
            this.btnAddimages.Text = "Add Images";
            this.btnAddimages.Click += new System.EventHandler(this.btnAddimages_Click);
            // 
            // flpFile
            // 
            this.flpFile.AutoScrollMinSize = new System.Drawing.Size(0, 25);
            this.flpFile.GControls.Add(this.lbFileName);
            this.flpFile.GControls.Add(this.btnDeleteFile);
            this.flpFile.Location = new System.Drawing.Point(274, 312);
            this.flpFile.Name = "flpFile";
            this.flpFile.Size = new System.Drawing.Size(376, 27);
            this.flpFile.TabIndex = 10;
            this.flpFile.Visible = false;
            // 
            // lbFileName
            // 
            this.lbFileName.AutoEllipsis = true;
            this.lbFileName.AutoSize = true;
            this.lbFileName.Font = new System.Drawing.Font("Tahoma", 8F);
            this.lbFileName.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.lbFileName.Location = new System.Drawing.Point(3, 5);
            this.lbFileName.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.lbFileName.MaximumSize = new System.Drawing.Size(332, 13);
            this.lbFileName.Name = "lbFileName";
            this.lbFileName.Size = new System.Drawing.Size(60, 13);
            this.lbFileName.Text = "PrtScn.png";
            // 
            // btnDeleteFile
            // 
            this.btnDeleteFile.BackgroundSkin = "SkinForm(6)";
            this.btnDeleteFile.Location = new System.Drawing.Point(72, 3);
            this.btnDeleteFile.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.btnDeleteFile.Name = "btnDeleteFile";
            this.btnDeleteFile.Size = new System.Drawing.Size(18, 19);
            this.btnDeleteFile.Click += new System.EventHandler(this.btnDeleteFile_Click);
            // 
            // imgEmail
            // 
            this.imgEmail.Location = new System.Drawing.Point(183, 135);
            this.imgEmail.Name = "imgEmail";
            this.imgEmail.Size = new System.Drawing.Size(20, 20);
            this.imgEmail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgEmail.SkinName = "ImageEmail";
            // 
            // imgEdit
            // 
            this.imgEdit.Location = new System.Drawing.Point(183, 179);
            this.imgEdit.Name = "imgEdit";
            this.imgEdit.Size = new System.Drawing.Size(20, 20);
            this.imgEdit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgEdit.SkinName = "ImageEdit";
            // 
            // wpSuccess
            // 
            this.wpSuccess.GControls.Add(this.lbInstructions);
            this.wpSuccess.GControls.Add(this.imgLogo);
            this.wpSuccess.Location = new System.Drawing.Point(0, 0);
            this.wpSuccess.Name = "wpSuccess";
            this.wpSuccess.Size = new System.Drawing.Size(814, 504);
            this.wpSuccess.TabStop = false;
            // 
            // lbInstructions
            // 
            this.lbInstructions.AutoHeight = true;
            this.lbInstructions.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lbInstructions.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.lbInstructions.Location = new System.Drawing.Point(0, 221);
            this.lbInstructions.Name = "lbInstructions";
            this.lbInstructions.Size = new System.Drawing.Size(814, 19);
            this.lbInstructions.TabIndex = 1;
            this.lbInstructions.Text = "Suggestions received, our support team will get back to you soon, thank you!\r\n";
            this.lbInstructions.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // imgLogo
            // 
            this.imgLogo.Location = new System.Drawing.Point(368, 148);
            this.imgLogo.Name = "imgLogo";
            this.imgLogo.Size = new System.Drawing.Size(78, 64);
            this.imgLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgLogo.SkinName = "ImageStatus";
            this.imgLogo.TabIndex = 2;
            // 
            // wpLoading
            // 
            this.wpLoading.GControls.Add(this.imgProcessing);
            this.wpLoading.Location = new System.Drawing.Point(0, 0);
            this.wpLoading.Name = "wpLoading";
            this.wpLoading.Size = new System.Drawing.Size(814, 504);
            this.wpLoading.TabStop = false;
            // 
            // imgProcessing
            // 
            this.imgProcessing.Location = new System.Drawing.Point(373, 148);
            this.imgProcessing.Name = "imgProcessing";
            this.imgProcessing.Size = new System.Drawing.Size(68, 69);
            this.imgProcessing.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.imgProcessing.SkinName = "LoadingLarge";
            this.imgProcessing.TabIndex = 5;
            // 
            // FeedbackForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(836, 563);
            this.GControls.Add(this.wizardControl);
            this.Name = "FeedbackForm";
            this.Text = "Feedback";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
            this.wizardControl.ResumeLayout(false);
            this.wpError.ResumeLayout(false);
            this.wpError.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgError)).EndInit();
            this.wpInput.ResumeLayout(false);
            this.wpInput.PerformLayout();
            this.flpFile.ResumeLayout(false);
            this.flpFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgEdit)).EndInit();
            this.wpSuccess.ResumeLayout(false);
            this.wpSuccess.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgLogo)).EndInit();
            this.wpLoading.ResumeLayout(false);
            this.wpLoading.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgProcessing)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
