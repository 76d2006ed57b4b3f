/*
 * A WinForms user control that shows the current member's account: an avatar and greeting header,
 * a rotating advertisement image, and a strip of tab buttons that switch between license and app
 * list pages. OnLoad starts asynchronous loads of the advert, the licenses and the productions
 * through ServicesCenter. Each task's Completed callback hands its work to the UI thread through
 * SafeInvoke or SafeBeginInvoke before touching controls. A finished license load fills the valid,
 * invalid and trial lists, then LoadUserInfo refreshes the header and may pick a default tab. The
 * static flags loadPerTime and isRefresh are shared by every instance, so only the first load in
 * the process is forced and later ones are local-only.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Syromex.AppFramework.Common;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;
using WUL.Ctrls;
using Timer = System.Threading.Timer;


namespace Syromex.AppFramework.Foundation
{
    [ToolboxItem(false)]
    public partial class UserAccountPage : GUserControl
    {
        private System.ComponentModel.IContainer components;
        private WUL.Ctrls.GImage imgUserHeader;
        private WUL.Ctrls.GButton btnHeaderEdit;
        private WUL.Ctrls.GLabel lbLicenseTitle;
        private WUL.Ctrls.GImage imdAD;
        private WUL.Ctrls.GFlowLayoutPanel pnNavControl;
        private WUL.Ctrls.GButton btnValid;
        private WUL.Ctrls.GButton btnInvalid;
        private WUL.Ctrls.GButton btnTrial;
        private WUL.Ctrls.GButton btnMoreApps;
        private WUL.Ctrls.GButton btnNews;
        private WUL.Ctrls.GPageControl Page;
        private WUL.Ctrls.GLabel lbTrialDescn;
        private WUL.Ctrls.GButton btnRefresh;
        /// <summary>
        /// Link of the advert picture now on screen; imdAD_Click opens it, and it is null when no
        /// picture is shown.
        /// </summary>
        private string adUrl;
        /// <summary>
        /// Set by ShowMoreNews. While it is true, the next finished license load passes btnNews to
        /// the valid list, and LoadUserInfo skips choosing a default tab once and then clears the
        /// flag.
        /// </summary>
        private bool showNews = false;
        /// <summary>
        /// Static and true until the first OnSafeCompleted runs, so only the first OnLoad in the
        /// process forces a license reload; later instances load local data only.
        /// </summary>
        private static bool loadPerTime = true;
        /// <summary>
        /// Static: the first LoadApps() call in the process forces a reload and sets this flag, so
        /// later calls load local data only.
        /// </summary>
        private static bool isRefresh = false;
        /// <summary>
        /// True after a successful productions load; a production being added or removed clears it
        /// so that LoadApps(false) loads again.
        /// </summary>
        private bool isLoaded = false;                       
        /// <summary>
        /// Tab button handed to LoadLicense and forwarded to ValidPage.LoadValidLicenses; while it
        /// is null, LoadUserInfo chooses a default tab.
        /// </summary>
        GButton activeButton = null;
        /// <summary>
        /// Position of the next advert picture to show; LoadNexImage takes it modulo totalImages.
        /// </summary>
        private int index = 0;
        private int totalImages;
        /// <summary>
        /// A System.Threading timer, so its callbacks run on a thread-pool thread rather than the
        /// UI thread.
        /// </summary>
        private Timer imgTimer;
        /// <summary>
        /// The four list pages are created lazily by the ValidPage, InvalidPage, TrialPage and
        /// AppPage properties.
        /// </summary>
        private ListPage validPage;
        private ListPage invalidPage;
        private ListPage trialPage;
        private ListPage appPage;
        /// <summary>
        /// One-shot timer that enables btnRefresh again after a click.
        /// </summary>
        private Timer btnTimer;

        /// <summary>
        /// Raised with a PageSwitchIndex value as the sender rather than this control, so handlers
        /// read the target page from the sender.
        /// </summary>
        public event EventHandler PageIndex_Switch;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.imgUserHeader = new WUL.Ctrls.GImage();
            this.btnHeaderEdit = new WUL.Ctrls.GButton();
            this.lbLicenseTitle = new WUL.Ctrls.GLabel();
            this.imdAD = new WUL.Ctrls.GImage();
            this.pnNavControl = new WUL.Ctrls.GFlowLayoutPanel();
            this.btnValid = new WUL.Ctrls.GButton();
            this.btnInvalid = new WUL.Ctrls.GButton();
            this.btnTrial = new WUL.Ctrls.GButton();
            this.btnMoreApps = new WUL.Ctrls.GButton();
            this.btnNews = new WUL.Ctrls.GButton();
            this.Page = new WUL.Ctrls.GPageControl();
            this.lbTrialDescn = new WUL.Ctrls.GLabel();
            this.btnRefresh = new WUL.Ctrls.GButton();
            ((System.ComponentModel.ISupportInitialize)(this.imgUserHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imdAD)).BeginInit();
            this.pnNavControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Page)).BeginInit();
            this.SuspendLayout();
            // 
            // imgUserHeader
            // 
            this.imgUserHeader.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgUserHeader.ErrorImage = null;
            this.imgUserHeader.InitialImage = null;
            this.imgUserHeader.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            this.imgUserHeader.Location = new System.Drawing.Point(51, 61);
            this.imgUserHeader.Name = "imgUserHeader";
            this.imgUserHeader.Size = new System.Drawing.Size(80, 80);
            this.imgUserHeader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgUserHeader.SkinName = "ImageDefaultHeaderLarge";
            this.imgUserHeader.TabIndex = 2;
            this.imgUserHeader.Click += new System.EventHandler(this.imgUserHeader_Click);
            // 
            // btnHeaderEdit
            // 
            this.btnHeaderEdit.BackgroundSkin = "ButtonHeaderEdit";
            this.btnHeaderEdit.Location = new System.Drawing.Point(109, 58);
            this.btnHeaderEdit.Name = "btnHeaderEdit";
            this.btnHeaderEdit.Size = new System.Drawing.Size(25, 26);
            this.btnHeaderEdit.TabIndex = 1;
            this.btnHeaderEdit.Visible = false;
            this.btnHeaderEdit.Click += new System.EventHandler(this.imgUserHeader_Click);
            // 
            // lbLicenseTitle
            // 
            this.lbLicenseTitle.AutoEllipsis = true;
            this.lbLicenseTitle.AutoHeight = true;
            this.lbLicenseTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLicenseTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.lbLicenseTitle.Location = new System.Drawing.Point(151, 83);
            this.lbLicenseTitle.Name = "lbLicenseTitle";
            this.lbLicenseTitle.Size = new System.Drawing.Size(275, 19);
            this.lbLicenseTitle.TabIndex = 3;
            this.lbLicenseTitle.WordWrap = false;
            // 
            // imdAD
            // 
            this.imdAD.ErrorImage = null;
            this.imdAD.InitialImage = null;
            this.imdAD.Location = new System.Drawing.Point(432, 40);
            this.imdAD.Name = "imdAD";
            this.imdAD.Size = new System.Drawing.Size(325, 120);
            this.imdAD.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imdAD.Click += new System.EventHandler(this.imdAD_Click);
            // 
            // pnNavControl
            // 
            this.pnNavControl.AutoScrollMinSize = new System.Drawing.Size(0, 41);
            this.pnNavControl.BackgroundSkin = "PanelNavButton";
            this.pnNavControl.GControls.Add(this.btnValid);
            this.pnNavControl.GControls.Add(this.btnInvalid);
            this.pnNavControl.GControls.Add(this.btnTrial);
            this.pnNavControl.GControls.Add(this.btnMoreApps);
            this.pnNavControl.GControls.Add(this.btnNews);
            this.pnNavControl.Location = new System.Drawing.Point(59, 189);
            this.pnNavControl.Margin = new System.Windows.Forms.Padding(0);
            this.pnNavControl.Name = "pnNavControl";
            this.pnNavControl.ScrollBars = WUL.Ctrls.GScrollBars.None;
            this.pnNavControl.Size = new System.Drawing.Size(696, 41);
            this.pnNavControl.TabIndex = 4;
            // 
            // btnValid
            // 
            this.btnValid.AutoCheck = true;
            this.btnValid.AutoSize = true;
            this.btnValid.BackgroundSkin = "ButtonLicenseNav";
            this.btnValid.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnValid.Font = new System.Drawing.Font("Tahoma", 11F);
            this.btnValid.GroupIndex = 1;
            this.btnValid.Location = new System.Drawing.Point(0, 0);
            this.btnValid.Margin = new System.Windows.Forms.Padding(0, 0, 60, 0);
            this.btnValid.MinimumSize = new System.Drawing.Size(49, 41);
            this.btnValid.Name = "btnValid";
            this.btnValid.PressOffset = new System.Drawing.Point(0, 0);
            this.btnValid.Size = new System.Drawing.Size(49, 41);
            this.btnValid.TabStop = false;
            this.btnValid.Text = "Valid";
            this.btnValid.Click += new System.EventHandler(this.btnValid_Click);
            // 
            // btnInvalid
            // 
            this.btnInvalid.AutoCheck = true;
            this.btnInvalid.AutoSize = true;
            this.btnInvalid.BackgroundSkin = "ButtonLicenseNav";
            this.btnInvalid.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnInvalid.Font = new System.Drawing.Font("Tahoma", 11F);
            this.btnInvalid.GroupIndex = 1;
            this.btnInvalid.Location = new System.Drawing.Point(109, 0);
            this.btnInvalid.Margin = new System.Windows.Forms.Padding(0, 0, 60, 0);
            this.btnInvalid.MinimumSize = new System.Drawing.Size(49, 41);
            this.btnInvalid.Name = "btnInvalid";
            this.btnInvalid.PressOffset = new System.Drawing.Point(0, 0);
            this.btnInvalid.Size = new System.Drawing.Size(56, 41);
            this.btnInvalid.TabIndex = 1;
            this.btnInvalid.TabStop = false;
            this.btnInvalid.Text = "Invalid";
            this.btnInvalid.Click += new System.EventHandler(this.btnInvalid_Click);
            // 
            // btnTrial
            // 
            this.btnTrial.AutoCheck = true;
            this.btnTrial.AutoSize = true;
            this.btnTrial.BackgroundSkin = "ButtonLicenseNav";
            this.btnTrial.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnTrial.Font = new System.Drawing.Font("Tahoma", 11F);
            this.btnTrial.GroupIndex = 1;
            this.btnTrial.Location = new System.Drawing.Point(225, 0);
            this.btnTrial.Margin = new System.Windows.Forms.Padding(0, 0, 60, 0);
            this.btnTrial.MinimumSize = new System.Drawing.Size(49, 41);
            this.btnTrial.Name = "btnTrial";
            this.btnTrial.PressOffset = new System.Drawing.Point(0, 0);
            this.btnTrial.Size = new System.Drawing.Size(49, 41);
            this.btnTrial.TabIndex = 2;
            this.btnTrial.TabStop = false;
            this.btnTrial.Text = "Trial";
            this.btnTrial.Click += new System.EventHandler(this.btnTrial_Click);
            // 
            // btnMoreApps
            // 
            this.btnMoreApps.AutoCheck = true;
            this.btnMoreApps.AutoSize = true;
            this.btnMoreApps.BackgroundSkin = "ButtonLicenseNav";
            this.btnMoreApps.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnMoreApps.Font = new System.Drawing.Font("Tahoma", 11F);
            this.btnMoreApps.GroupIndex = 1;
            this.btnMoreApps.Location = new System.Drawing.Point(334, 0);
            this.btnMoreApps.Margin = new System.Windows.Forms.Padding(0, 0, 60, 0);
            this.btnMoreApps.MinimumSize = new System.Drawing.Size(49, 41);
            this.btnMoreApps.Name = "btnMoreApps";
            this.btnMoreApps.PressOffset = new System.Drawing.Point(0, 0);
            this.btnMoreApps.Size = new System.Drawing.Size(83, 41);
            this.btnMoreApps.TabIndex = 3;
            this.btnMoreApps.TabStop = false;
            this.btnMoreApps.Text = "More apps";
            this.btnMoreApps.Click += new System.EventHandler(this.btnMoreApps_Click);
            // 
            // btnNews
            // 
            this.btnNews.AutoCheck = true;
            this.btnNews.AutoSize = true;
            this.btnNews.BackgroundSkin = "ButtonLicenseNav";
            this.btnNews.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnNews.Font = new System.Drawing.Font("Tahoma", 11F);
            this.btnNews.GroupIndex = 1;
            this.btnNews.Location = new System.Drawing.Point(477, 0);
            this.btnNews.Margin = new System.Windows.Forms.Padding(0, 0, 60, 0);
            this.btnNews.MinimumSize = new System.Drawing.Size(49, 41);
            this.btnNews.Name = "btnNews";
            this.btnNews.PressOffset = new System.Drawing.Point(0, 0);
            this.btnNews.Size = new System.Drawing.Size(87, 41);
            this.btnNews.TabIndex = 4;
            this.btnNews.TabStop = false;
            this.btnNews.Text = "More News";
            this.btnNews.Visible = false;
            this.btnNews.Click += new System.EventHandler(this.btnNews_Click);
            // 
            // Page
            // 
            this.Page.Location = new System.Drawing.Point(59, 247);
            this.Page.Margin = new System.Windows.Forms.Padding(0);
            this.Page.Name = "Page";
            this.Page.ScrollBars = WUL.Ctrls.GScrollBars.Vertical;
            this.Page.Size = new System.Drawing.Size(696, 200);
            this.Page.TabIndex = 5;
            this.Page.TabStop = true;
            // 
            // lbTrialDescn
            // 
            this.lbTrialDescn.AutoEllipsis = true;
            this.lbTrialDescn.Font = new System.Drawing.Font("Tahoma", 8F);
            this.lbTrialDescn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(162)))), ((int)(((byte)(162)))), ((int)(((byte)(162)))));
            this.lbTrialDescn.Location = new System.Drawing.Point(180, 108);
            this.lbTrialDescn.Name = "lbTrialDescn";
            this.lbTrialDescn.Size = new System.Drawing.Size(246, 52);
            this.lbTrialDescn.TabIndex = 7;
            this.lbTrialDescn.Text = "Click it to update your rights if you\'ve already got the program.";
            // 
            // btnRefresh
            // 
            this.btnRefresh.BackgroundSkin = "ButtonRefresh";
            this.btnRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRefresh.Location = new System.Drawing.Point(155, 108);
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(0);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(16, 15);
            this.btnRefresh.TabIndex = 8;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // UserAccountPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.GControls.Add(this.imgUserHeader);
            this.GControls.Add(this.btnHeaderEdit);
            this.GControls.Add(this.lbLicenseTitle);
            this.GControls.Add(this.imdAD);
            this.GControls.Add(this.pnNavControl);
            this.GControls.Add(this.Page);
            this.GControls.Add(this.lbTrialDescn);
            this.GControls.Add(this.btnRefresh);
            this.Name = "UserAccountPage";
            this.Size = new System.Drawing.Size(814, 504);
            ((System.ComponentModel.ISupportInitialize)(this.imgUserHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imdAD)).EndInit();
            this.pnNavControl.ResumeLayout(false);
            this.pnNavControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Page)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        #region Events

        object syncLock = new object();
        #endregion

        public UserAccountPage()
        {
            InitializeComponent();
         
        }

        /// <summary>
        /// The advert, license and app loads only start here, and their results arrive later
        /// through task callbacks. The ServicesCenter events are subscribed after the loads have
        /// been started.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            //header
            LoadAdvert();
            LoadLicense(loadPerTime);
            LoadApps();

            ServicesCenter.MemberStatusChanged += OnMemberStatusChanged;
            ServicesCenter.MemberLicenseChanged += OnLicenseChanged;
            ServicesCenter.LanguageChanged += OnLanguageChanged;
            ServicesCenter.MemberInfoChanged += OnMemberInfoChanged;
        }

        /// <summary>
        /// ServicesCenter raises these events from static members, so each delegate would keep this
        /// control reachable; removing them here ends that. Disposing imgTimer stops further advert
        /// rotation callbacks.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            ServicesCenter.MemberStatusChanged -= OnMemberStatusChanged;
            ServicesCenter.MemberLicenseChanged -= OnLicenseChanged;
            ServicesCenter.LanguageChanged -= OnLanguageChanged;
            ServicesCenter.MemberInfoChanged -= OnMemberInfoChanged;
            ServicesCenter.ProductionAdded -= this.OnProductionAdded;
            ServicesCenter.ProductionRemoved -= this.OnProductionRemoved;
            if (imgTimer != null)
            {
                imgTimer.Dispose();
            }
        }

        /// <summary>
        /// When the tab whose load finished is hidden, selection falls back to the first visible
        /// default tab.
        /// </summary>
        void OnTabLoadCompleted(object sender, EventArgs e)
        {
            GButton btn = sender as GButton;
            if (!btn.Visible)
            {
                SetDefaultTab();
            }
        }

        /// <summary>
        /// Priority is Valid, then Invalid, then Trial. Trial is clicked even when hidden, so some
        /// tab is always activated. PerformClick runs the button's Click handler, which sets the
        /// active page.
        /// </summary>
        private void SetDefaultTab()
        {
            if (btnValid.Visible)
            {
                btnValid.PerformClick();
                return;
            }
            if (btnInvalid.Visible)
            {
                btnInvalid.PerformClick();
                return;
            }

            btnTrial.PerformClick();
        }

        /// <summary>
        /// BeginInvoke-style marshaling queues the reload on the UI thread without blocking the
        /// thread that raised the event.
        /// </summary>
        void OnMemberInfoChanged(object sender, EventArgs e)
        {
            SafeBeginInvoke(new EventHandler(OnSafeMemberInfoChanged), sender, e);
        }

        void OnSafeMemberInfoChanged(object sender, EventArgs e)
        {
            LoadUserInfo();
        }

        void OnLicenseChanged(object sender, EventArgs e)
        {
            SafeInvoke(new EventHandler(OnSafeLicenseChanged), sender, e);
        }

        void OnSafeLicenseChanged(object sender, EventArgs e)
        {
            LoadLicense(true);
        }

        /// <summary>
        /// Finds the checked nav button so that the forced reload, which rebuilds the localized
        /// texts, keeps the same tab active. The loop casts every child to GButton, which matches
        /// the designer, where only GButtons are added to pnNavControl.
        /// </summary>
        void OnLanguageChanged(object sender, EventArgs e)
        {
            GButton btn = null;
            foreach (GButton child in pnNavControl.GControls)
            {
                if (child.Checked)
                {
                    btn = child;
                    break;
                }
            }

            LoadLicense(true, btn);
        }

        void OnMemberStatusChanged(object sender, AsyncTaskCompletedEventArgs e)
        {
            SafeInvoke(new AsyncTaskCompletedEventHandler(OnSafeMemberStatusChanged), sender, e);
        }

        /// <summary>
        /// Asks the host to switch to the license page, passing PAGE_LICENSE as the sender, and
        /// then forces a license reload for the new member status.
        /// </summary>
        void OnSafeMemberStatusChanged(object sender, AsyncTaskCompletedEventArgs e)
        {
            var handler = PageIndex_Switch;
            if (handler != null)
            {
                handler(PageSwitchIndex.PAGE_LICENSE, EventArgs.Empty);
            }
            LoadLicense(true);
        }

        /// <summary>
        /// When btnNews is hidden, the flag stays set and takes effect on the next finished license
        /// load.
        /// </summary>
        public void ShowMoreNews()
        {
            showNews = true;
            if (btnNews.Visible)
            {
                btnNews.PerformClick();
            }
        }

        /// <summary>
        /// The refresh button and its hint are shown only when the user is logged on. Logged-off or
        /// absent members also lose the edit button and the Valid and Invalid tabs. An avatar with
        /// a URL is downloaded asynchronously; otherwise the default skin is shown at once.
        /// </summary>
        void LoadUserInfo()
        {
            btnRefresh.Visible = lbTrialDescn.Visible = ServicesCenter.HasLogon;
            IMember member = ServicesCenter.CurrentMember;
            if (member != null)
            {
                ChangeName();
                #region code

                if (!string.IsNullOrEmpty(member.AvatarUrl))
                {
                    var task = member.GetAvatar(null);
                    task.Completed += LoadAvatarCompleted;
                }
                else
                {
                    LoadDefaultAvatar();
                }

                if (member.HasLogon)
                {
                    btnHeaderEdit.Visible = true;
                }
                else
                {
                    btnHeaderEdit.Visible = btnInvalid.Visible = btnValid.Visible = false;
                }
                #endregion
            }
            else
            {
                btnHeaderEdit.Visible = btnInvalid.Visible = btnValid.Visible = false;
                LoadDefaultAvatar();
            }
            // A default tab is chosen only when no tab was requested and no news request is
            // pending; a pending news request is consumed here instead.
            if (!showNews)
            {
                if (activeButton == null)
                {
                    SetDefaultTab();
                }
            }
            else
            {
                showNews = false;
            }
        }

        void LoadAvatarCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            SafeInvoke(new AsyncTaskCompletedEventHandler(OnSafeLoadAvatarCompleted), sender, e);
        }

        /// <summary>
        /// The task is a file download, and its destination file is decoded through a stream. The
        /// decoded image is disposed after conversion, because AvatorToCircular draws it into a new
        /// bitmap. Any read or decode error shows the default avatar and is logged.
        /// </summary>
        void OnSafeLoadAvatarCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            string dest = ((IDownloadFileTask)e.Task).DestFileName;
            if (!string.IsNullOrEmpty(dest) && File.Exists(dest))
            {
                try
                {
                    using (FileStream fs = File.OpenRead(dest))
                    {
                        using (Image image = Image.FromStream(fs))
                        {
                            imgUserHeader.Image = AvatorToCircular(image);
                            imgUserHeader.SkinName = string.Empty;
                        }
                    }
                }
                catch (Exception exp)
                {
                    LoadDefaultAvatar();
                    Loger.Write(exp);
                }
            }
            else
            {
                LoadDefaultAvatar();
            }
        }

        /// <summary>
        /// CenterImage shows the skin at its own size instead of zooming it as the designer setting
        /// does.
        /// </summary>
        void LoadDefaultAvatar()
        {
            //clear the previous image
            imgUserHeader.ImageLocation = null;
            imgUserHeader.Image = null;

            imgUserHeader.SkinName = "ImageDefaultHeaderLarge";
            imgUserHeader.SizeMode = PictureBoxSizeMode.CenterImage;
        }

        /// <summary>
        /// Logged-on members get a plain bold greeting of the form "Hi, name, status". The status
        /// text depends on whether they hold any license, and the name falls back to UserName when
        /// NickName is empty. Logged-off members get an underlined, hand-cursor prompt that opens
        /// login when clicked.
        /// </summary>
        void ChangeName()
        {
            if (ServicesCenter.CurrentMember != null)
            {
                IMember member = ServicesCenter.CurrentMember;
                //fill data
                if (member.HasLogon)
                {
                    lbLicenseTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                    lbLicenseTitle.Cursor = Cursors.Default;
                    lbLicenseTitle.Click -= new System.EventHandler(this.imgUserHeader_Click);
                    string userName = member.NickName;
                    if (string.IsNullOrEmpty(userName))
                    {
                        userName = member.UserName;
                    }
                    lbLicenseTitle.Text = string.Format("{0}, {1}, {2}", Languages.INF_Hi, userName, member.Licenses.Count > 0 ? Languages.License_LicenseStatus :
                                                                                                 Languages.License_NoLicenseToBuy);
                }
                else
                {
                    lbLicenseTitle.Font = new Font("Tahoma", 12F, FontStyle.Bold | FontStyle.Underline,GraphicsUnit.Point, ((byte)(0)));
                    lbLicenseTitle.Cursor = Cursors.Hand;
                    lbLicenseTitle.Text = Languages.UserAccountPage_LoginActivate;
                    // Removing before adding keeps exactly one subscription, since a delegate with
                    // the same target and method matches the one added earlier.
                    lbLicenseTitle.Click -= new System.EventHandler(this.imgUserHeader_Click);
                    lbLicenseTitle.Click += new System.EventHandler(this.imgUserHeader_Click);
                }
            }
        }

        /// <summary>
        /// Returns an 80x80 bitmap to match imgUserHeader. The whole source is stretched into the
        /// ellipse without keeping its aspect ratio, so a 160x120 photo is scaled by 0.5
        /// horizontally and about 0.67 vertically. An 8-pixel gray ring and a 3-pixel white ring
        /// inset by 3 pixels are drawn over the edge. On an exception the partly drawn bitmap is
        /// still returned.
        /// </summary>
        Bitmap AvatorToCircular(Image image)
        {
            int width = 80;
            int height = 80;
            Bitmap circle = new Bitmap(width, height);
            Graphics graphics = Graphics.FromImage(circle);
            try
            {
                GraphicsPath path = new GraphicsPath();
                path.AddEllipse(0, 0, width, height);
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.Clear(Color.Transparent);
                graphics.SetClip(path);
                graphics.DrawImage(image, new Rectangle(0, 0, width, height), new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);

                Pen pen=new Pen(Color.FromArgb(220,226,229), 8);
                Rectangle recp = new Rectangle(0, 0, width, width);
                graphics.DrawEllipse(pen, recp);
                pen.Dispose();
                pen = new Pen(Color.White, 3);
                recp = new Rectangle(3, 3, width - 6, height - 6);
                graphics.DrawEllipse(pen, recp);
                pen.Dispose();
                path.Dispose();
            }
            catch (Exception exp)
            {
                Loger.Write(exp);    
            }
            finally
            {
                if (graphics != null)
                {
                    graphics.Dispose();
                }
            }
            return circle;
        }

        #region Apps
        /// <summary>
        /// Subscribes to production changes, then loads the productions, forced only on the first
        /// call in the process.
        /// </summary>
        void LoadApps()
        {
            // These subscriptions are removed again in OnFormClosed.
            ServicesCenter.ProductionAdded += this.OnProductionAdded;
            ServicesCenter.ProductionRemoved += this.OnProductionRemoved;
            if (isRefresh)
            {
                LoadApps(false);
            }
            else
            {
                isRefresh = true;
                LoadApps(true);
            }
        }
        void OnProductionAdded(object sender, IProductionEventArgs e)
        {
            isLoaded = false;
            LoadApps(false);
        }
        void OnProductionRemoved(object sender, IProductionEventArgs e)
        {
            isLoaded = false;
            LoadApps(false);
        }
        /// <summary>
        /// Does nothing when a load already succeeded and no reload is forced; forceReload selects
        /// a Forced load instead of LocalOnly.
        /// </summary>
        internal void LoadApps(bool forceReload)
        {
            if (forceReload || !isLoaded)
            {
                SyncLoadKind loadKind = forceReload ? SyncLoadKind.Forced : SyncLoadKind.LocalOnly;
                var task = ServicesCenter.ProductionManager.Productions.Load(loadKind);
                task.Completed += new AsyncTaskCompletedEventHandler(OnLoadProductions);
            }
        }
        void OnLoadProductions(object sender, AsyncTaskCompletedEventArgs e)
        {
            this.SafeInvoke(new AsyncTaskCompletedEventHandler(OnSafeLoadProductions), sender, e);
        }
        /// <summary>
        /// A failed load hides the More apps tab. A successful one shows it only when
        /// AppPage.LoadApps reports more than zero apps.
        /// </summary>
        void OnSafeLoadProductions(object sender, AsyncTaskCompletedEventArgs e)
        {
            isLoaded = (e.Status == TaskCompletedStatus.Success);
            if (!isLoaded)
            {
                btnMoreApps.Hide();
                Trace.WriteLine(string.Format("ErrorCode:{0}, ErrorText:{1}", e.ErrorCode, e.ErrorText), "AppRecommendListPage.OnSafeLoadProductions");
            }
            else
            {
                btnMoreApps.Visible = AppPage.LoadApps() > 0;
            }
        }
        #endregion
    

        /// <summary>
        /// The productions load task is passed as the prerequisite of the member's license load,
        /// and Completed is attached to that chained license task. The optional button becomes
        /// activeButton for when the lists are rebuilt.
        /// </summary>
        void LoadLicense(bool forceReload,GButton activeButton=null)
        {
            this.activeButton = activeButton;
            IMember member = ServicesCenter.CurrentMember;
            SyncLoadKind loadKind = forceReload ? SyncLoadKind.Forced : SyncLoadKind.LocalOnly;
            IAsyncTask task = ServicesCenter.ProductionManager.Productions.Load(loadKind);
            task = member.Licenses.Load(loadKind, task);
            task.Completed += OnLicensesLoadCompleted;
        }

        /// <summary>
        /// When the user state carries an AsyncTask, this callback's thread blocks until that task
        /// is done, so the UI update below sees its results.
        /// </summary>
        void OnLicensesLoadCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            AsyncTask task = e.UserState as AsyncTask;
            if (task != null)
            {
                task.WaitDone();
            }
            SafeInvoke(new AsyncTaskCompletedEventHandler(OnSafeCompleted), sender, e);
        }

        /// <summary>
        /// A failure is only traced: the lists are rebuilt from whatever data is loaded. The valid
        /// list gets btnNews while a news request is pending, otherwise activeButton.
        /// </summary>
        void OnSafeCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            if (e.Status != TaskCompletedStatus.Success)
            {
                Trace.WriteLine(string.Format("ErrorCode:{0}, ErrorText:{1}", e.ErrorCode, e.ErrorText), "UserAccountPage.OnSafeCompleted");
            }
            if (showNews)
            {
                ValidPage.LoadValidLicenses(btnNews);
            }
            else
            {
                ValidPage.LoadValidLicenses(activeButton);
            }
            InvalidPage.LoadInvalidLicenses();
            TrialPage.LoadAppPurchase();
            loadPerTime = false;
            LoadUserInfo();
        }

        #region AD
        /// <summary>
        /// Reads the current production's advertisings from local data only; without a current
        /// production no advert load starts.
        /// </summary>
        void LoadAdvert()
        {
            IProduction product = ServicesCenter.CurrenProduction;
            if (product != null)
            {
                var task = product.Advertisings.Load(SyncLoadKind.LocalOnly);
                task.Completed += new AsyncTaskCompletedEventHandler(OnLoadAdvert);
            }
        }

        /// <summary>
        /// A null argument counts as success. With no footer advert or no pictures, an empty string
        /// is posted, which is not an IAdvertisingPicture, so the advert area is hidden. Otherwise
        /// the first picture is shown at once and the rest rotate.
        /// </summary>
        void OnLoadAdvert(object sender, AsyncTaskCompletedEventArgs e)
        {
            if (e == null || e.Status == TaskCompletedStatus.Success)
            {
                IProduction product = ServicesCenter.CurrenProduction;
                this.ad = product.Advertisings.Find(AdvertisingLocation.Footer);
                if (this.ad == null || this.ad.Pictures.Count == 0)
                {
                    SafeInvoke(new WaitCallback(OnSafeLoadAdvert), string.Empty);
                    return;
                }
                SafeInvoke(new WaitCallback(OnSafeLoadAdvert), this.ad.Pictures[0]);
                LoadMoreImage();
            }
            else
            {
                SafeInvoke(new WaitCallback(OnSafeLoadAdvert), string.Empty);
                Trace.WriteLine(string.Format("ErrorCode:{0}, ErrorText:{1}", e.ErrorCode, e.ErrorText), "UserAccountPage.OnLoadAdvert");
            }
        }

        /// <summary>
        /// Rotation starts at index 1 because picture 0 is already shown; the first tick comes
        /// after 10 seconds and then every 10 seconds. With 3 pictures the order is 0, then 1, 2,
        /// 0, 1 and so on.
        /// </summary>
        void LoadMoreImage()
        {
            if (this.ad.Pictures.Count > 1)
            {
                index = 1;
                totalImages = this.ad.Pictures.Count;
                imgTimer = new Timer(LoadNexImage, null, 10000, 10000);
            }
        }

        /// <summary>
        /// Any exception while posting the next picture disposes the timer, which stops the
        /// rotation.
        /// </summary>
        void LoadNexImage(object state)
        {
            try
            {
                SafeInvoke(new WaitCallback(OnSafeLoadAdvert), this.ad.Pictures[(index++) % totalImages]);
            }
            catch
            {
                if (imgTimer != null)
                {
                    imgTimer.Dispose();
                }
            }
        }

        /// <summary>
        /// With an image, both labels shrink to 275 and 246 pixels so they end before the 325-pixel
        /// advert at x=432. Without one they widen to 606 and 577, so both end at x=757, the
        /// advert's right edge (151+606 and 180+577). The hand cursor appears only when the picture
        /// has a link.
        /// </summary>
        void OnSafeLoadAdvert(object state)
        {
            IAdvertisingPicture picture = state as IAdvertisingPicture;
            if (picture != null)
            {
                this.adUrl = picture.ImageHref;
                if (!string.IsNullOrEmpty(picture.ImageUrl))
                {
                    imdAD.VisibleCore = true;
                    lbLicenseTitle.Width = 275;
                    lbTrialDescn.Width = 246;
                    if (!string.IsNullOrEmpty(adUrl))
                    {
                        imdAD.Cursor = Cursors.Hand;
                    }
                    LoadImageTask task = new LoadImageTask(imdAD, picture.ImageUrl);
                    task.Completed += OnLoadImageCompleted;
                }
                else
                {
                    imdAD.VisibleCore = false;
                    lbLicenseTitle.Width = 606;
                    lbTrialDescn.Width = 577;
                    imdAD.SkinName = string.Empty;
                }
            }
            else
            {
                imdAD.VisibleCore = false;
                lbLicenseTitle.Width = 606;
                lbTrialDescn.Width = 577;
                imdAD.SkinName = string.Empty;
                this.adUrl = null;
            }
        }

        /// <summary>
        /// A failed image download sets the cursor back to the arrow; the failure is traced.
        /// </summary>
        void OnLoadImageCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            if (e.Status != TaskCompletedStatus.Success)
            {
                this.imdAD.Cursor = Cursors.Default;
                Trace.WriteLine(string.Format("ErrorCode:{0}, ErrorText:{1}", e.ErrorCode, e.ErrorText), "UserAccountPage.task_Completed");
            }
        }
        #endregion

        void imdAD_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(adUrl))
            {
                WBHelper.OpenUrl(adUrl);
            }
        }

        #region nav

        /// <summary>
        /// Each list page is created on first access, hidden, and added to Page. It is given its
        /// tab button, which the page uses, for example, in OnTabLoadCompleted.
        /// </summary>
        ListPage ValidPage
        {
            get 
            {
                if (validPage == null)
                {
                    validPage = new ListPage(btnValid);
                    validPage.Visible = false;
                    Page.Pages.Add(validPage);
                }
                return validPage; 
            }
        }
        ListPage InvalidPage
        {
            get
            {
                if (invalidPage == null)
                {
                    invalidPage = new ListPage(btnInvalid);
                    invalidPage.Visible = false;
                    Page.Pages.Add(invalidPage);
                }
                return invalidPage; 
            }
        }

        ListPage TrialPage
        {
            get
            {
                if (trialPage == null)
                {
                    trialPage = new ListPage(btnTrial);
                    trialPage.Visible = false;
                    Page.Pages.Add(trialPage);
                }
                return trialPage; 
            }
        }
        /// <summary>
        /// The apps page also reports production changes, which trigger a license reload.
        /// </summary>
        ListPage AppPage
        {
            get
            {
                if (appPage == null)
                {
                    appPage = new ListPage(btnMoreApps);
                    appPage.ProductionChanged += OnProductionChange;
                    appPage.Visible = false;
                    Page.Pages.Add(appPage);
                }
                return appPage; 
            }
        }
        /// <summary>
        /// Queued onto the UI thread; the reload is local-only and keeps More apps as the active
        /// tab.
        /// </summary>
        void OnProductionChange(object sender, EventArgs e)
        {
            SafeBeginInvoke(new EventHandler(OnSafeProductionChange), sender, e);
        }
        void OnSafeProductionChange(object sender, EventArgs e)
        {
            LoadLicense(false, btnMoreApps);
        }
        /// <summary>
        /// Each nav handler makes its lazily created page the active page of Page.
        /// </summary>
        private void btnValid_Click(object sender, EventArgs e)
        {
            Page.ActivePage = ValidPage;
        }

        private void btnInvalid_Click(object sender, EventArgs e)
        {
            Page.ActivePage = InvalidPage;
        }

        private void btnTrial_Click(object sender, EventArgs e)
        {
            Page.ActivePage = TrialPage;
        }

        private void btnMoreApps_Click(object sender, EventArgs e)
        {
            Page.ActivePage = AppPage;
        }

        private void btnNews_Click(object sender, EventArgs e)
        {
            
        }
        #endregion

        /// <summary>
        /// Also wired to btnHeaderEdit and, for logged-off users, to lbLicenseTitle. Logged-on
        /// members trigger a switch to the edit-profile page; others see the login dialog.
        /// </summary>
        private void imgUserHeader_Click(object sender, EventArgs e)
        {
            if (ServicesCenter.CurrentMember.HasLogon)
            {
                if (PageIndex_Switch != null)
                {
                    PageIndex_Switch(PageSwitchIndex.PAGE_EDITPROFILE, EventArgs.Empty);
                }
            }
            else
            {
                LoginForm.ShowLoginDialog(this.FindForm(), LoginFormPage.Login, string.Empty, false);
            }
        }

        /// <summary>
        /// 刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // The button stays disabled until btnTimer fires. The forced license load is started
            // for the current member without waiting for it. A due time of 30000 ms with a period
            // of -1 makes the timer fire once, after 30 seconds.
            btnRefresh.Enabled = false;

            IProduction product = ServicesCenter.CurrenProduction;
            if (product != null)
            {
                product.Licenses.Load(SyncLoadKind.Forced, ServicesCenter.CurrentMember);
            }
            //防止连续点击此按钮
            btnTimer = new Timer(this.ActiveRefresh, null, 30000, -1);
        }
        /// <summary>
        /// Callback of btnTimer, called once, 30 seconds after a refresh click.
        /// </summary>
        void ActiveRefresh(object state)
        {
            try
            {
                // Runs on a thread-pool thread, so the button is enabled through SafeInvoke; if
                // that throws, the timer is disposed instead.
                SafeInvoke(new MethodInvoker(delegate { btnRefresh.Enabled = true; }));
            }
            catch
            {
                if (btnTimer != null)
                {
                    btnTimer.Dispose();
                }
            }
        }
    }
}
