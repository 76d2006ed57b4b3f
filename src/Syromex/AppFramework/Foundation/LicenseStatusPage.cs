/*
 * Shows the signed-in member's license status page: a circular avatar, a greeting title, a refresh
 * button with hint text, and a license list created on first use. The constructor loads member
 * info and then subscribes to the ServicesCenter MemberStatusChanged and MemberInfoChanged events,
 * which both rerun LoadInfo through SafeInvoke or SafeBeginInvoke; Dispose removes both
 * subscriptions. The avatar is downloaded as a task, decoded from the downloaded file and redrawn
 * into an 80 by 80 circular bitmap, with any missing file or error falling back to the default
 * skin image. Clicking the avatar or its edit button either raises PageIndex_Switch or opens the
 * login dialog, depending on HasLogon. The refresh button forces a license reload and is
 * re-enabled by a one-shot timer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WUL.Ctrls;
using Syromex.AppFramework.Common;
using Syromex.AppFramework.Tasks;
using Syromex.AppFramework.Services;

namespace Syromex.AppFramework.Foundation
{
    [ToolboxItem( true )]
    public class LicenseStatusPage : GUserControl
    {
        private System.ComponentModel.IContainer components;
        private GImage imgUserHeader;
        private GLabel lbLicenseTitle;
        private GButton btnHeaderEdit;
        private GFlowLayoutPanel flPanel;
        private GButton btnRefresh;
        private GLabel lbTrialDescn;
        private LicenseDropListPage licenseList;
        /// <summary>
        /// One-shot timer that re-enables the refresh button; each click assigns a new one.
        /// </summary>
        private System.Threading.Timer btnTimer;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }

            base.Dispose( disposing );

            // Undoes the two subscriptions made in the constructor.
            ServicesCenter.MemberStatusChanged -= new AsyncTaskCompletedEventHandler( this.OnMemberStatusChanged );
            ServicesCenter.MemberInfoChanged -= new EventHandler( this.OnMemberInfoChanged );
        }

        /// <summary>
        /// The 80 by 80 avatar matches the bitmap size AvatorToCircular produces; the edit button
        /// sits on the avatar's top-right corner and shares its click handler, and flPanel lays out
        /// the refresh button followed by the hint text.
        /// </summary>
        private void InitializeComponent()
        {
            this.imgUserHeader = new GImage();
            this.lbLicenseTitle = new GLabel();
            this.btnHeaderEdit = new GButton();
            this.flPanel = new GFlowLayoutPanel();
            this.btnRefresh = new GButton();
            this.lbTrialDescn = new GLabel();
            ( (ISupportInitialize)( this.imgUserHeader ) ).BeginInit();
            this.flPanel.SuspendLayout();
            this.SuspendLayout();

            this.imgUserHeader.Cursor = Cursors.Hand;
            this.imgUserHeader.ErrorImage = null;
            this.imgUserHeader.InitialImage = null;
            this.imgUserHeader.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            this.imgUserHeader.Location = new System.Drawing.Point( 61, 61 );
            this.imgUserHeader.Name = "imgUserHeader";
            this.imgUserHeader.Size = new System.Drawing.Size( 80, 80 );
            this.imgUserHeader.SizeMode = PictureBoxSizeMode.Zoom;
            this.imgUserHeader.SkinName = "ImageDefaultHeaderLarge";
            this.imgUserHeader.Click += new System.EventHandler( this.imgUserHeader_Click );

            this.lbLicenseTitle.AutoEllipsis = true;
            this.lbLicenseTitle.AutoHeight = true;
            this.lbLicenseTitle.Font = new System.Drawing.Font( "Tahoma", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ( (byte)( 0 ) ) );
            this.lbLicenseTitle.ForeColor = System.Drawing.Color.FromArgb( 162, 162, 162 );
            this.lbLicenseTitle.Location = new System.Drawing.Point( 187, 71 );
            this.lbLicenseTitle.Name = "lbLicenseTitle";
            this.lbLicenseTitle.Size = new System.Drawing.Size( 627, 29 );
            this.lbLicenseTitle.Text = "Hi, Sample User, your license status";
            this.lbLicenseTitle.WordWrap = false;

            this.btnHeaderEdit.BackgroundSkin = "ButtonHeaderEdit";
            this.btnHeaderEdit.Location = new System.Drawing.Point( 119, 58 );
            this.btnHeaderEdit.Name = "btnHeaderEdit";
            this.btnHeaderEdit.Size = new System.Drawing.Size( 25, 26 );
            this.btnHeaderEdit.Click += new System.EventHandler( this.imgUserHeader_Click );

            this.flPanel.GControls.Add( this.btnRefresh );
            this.flPanel.GControls.Add( this.lbTrialDescn );
            this.flPanel.Location = new System.Drawing.Point( 192, 106 );
            this.flPanel.Margin = new Padding( 0 );
            this.flPanel.Name = "flPanel";
            this.flPanel.ScrollBars = GScrollBars.None;
            this.flPanel.Size = new System.Drawing.Size( 619, 15 );
            this.flPanel.TabIndex = 1;

            this.btnRefresh.BackgroundSkin = "ButtonRefresh";
            this.btnRefresh.Cursor = Cursors.Hand;
            this.btnRefresh.Location = new System.Drawing.Point( 0, 0 );
            this.btnRefresh.Margin = new Padding( 0 );
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size( 16, 15 );
            this.btnRefresh.Click += new System.EventHandler( this.btnRefresh_Click );

            this.lbTrialDescn.AutoEllipsis = true;
            this.lbTrialDescn.AutoSize = true;
            this.lbTrialDescn.Font = new System.Drawing.Font( "Tahoma", 8F );
            this.lbTrialDescn.ForeColor = System.Drawing.Color.FromArgb( 162, 162, 162 );
            this.lbTrialDescn.Location = new System.Drawing.Point( 21, 1 );
            this.lbTrialDescn.Margin = new Padding( 5, 1, 0, 0 );
            this.lbTrialDescn.Name = "lbTrialDescn";
            this.lbTrialDescn.Size = new System.Drawing.Size( 344, 13 );
            this.lbTrialDescn.TabIndex = 8;
            this.lbTrialDescn.Text = "Already purchased the program? Please update your rights by clicking ";

            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.GControls.Add( this.imgUserHeader );
            this.GControls.Add( this.lbLicenseTitle );
            this.GControls.Add( this.btnHeaderEdit );
            this.GControls.Add( this.flPanel );
            this.Name = "LicenseStatusPage";
            this.Size = new System.Drawing.Size( 814, 504 );
            ( (ISupportInitialize)( this.imgUserHeader ) ).EndInit();
            this.flPanel.ResumeLayout( false );
            this.flPanel.PerformLayout();
            this.ResumeLayout( false );
        }

        public LicenseStatusPage()
        {
            InitializeComponent();

            // Info is loaded before the change events are subscribed, so the first display does
            // not depend on an event arriving.
            LoadInfo();

            ServicesCenter.MemberStatusChanged += new AsyncTaskCompletedEventHandler( this.OnMemberStatusChanged );
            ServicesCenter.MemberInfoChanged += new EventHandler( this.OnMemberInfoChanged );

            // Reading LicenseList creates and adds the list on first access; it is placed at y
            // 130, just below flPanel, which spans y 106 to 121.
            LicenseList.Location = new System.Drawing.Point( 190, 130 );
        }

        private void OnMemberStatusChanged( object sender, AsyncTaskCompletedEventArgs e )
        {
            this.SafeInvoke( new AsyncTaskCompletedEventHandler( this.OnSafeMemberStatusChanged ), sender, e );
        }

        private void OnSafeMemberStatusChanged( object sender, AsyncTaskCompletedEventArgs e )
        {
            this.LoadInfo();
        }

        protected override void OnLanguageChanged( EventArgs args )
        {
            base.OnLanguageChanged( args );

            this.ChangeName();
        }

        private void ChangeName()
        {
            // With no current member the title keeps its previous text; otherwise it reads
            // greeting, name, status, using the nickname or, when that is null or empty, the user
            // name.
            if ( null != ServicesCenter.CurrentMember )
            {
                IMember member = ServicesCenter.CurrentMember;

                string nickName = member.NickName;
                if ( string.IsNullOrEmpty( nickName ) )
                {
                    nickName = member.UserName;
                }

                this.lbLicenseTitle.Text = string.Format( "{0}, {1}, {2}",
                                                               Languages.INF_Hi,
                                                               nickName,
                                                               Languages.License_LicenseStatus );
            }
        }

        private void LoadInfo()
        {
            // The refresh row is visible only while logged on; with no member the avatar and title
            // are left unchanged.
            this.flPanel.Visible = ServicesCenter.HasLogon;
            IMember member = ServicesCenter.CurrentMember;

            if ( null != member )
            {
                this.ChangeName();

                if ( !string.IsNullOrEmpty( member.AvatarUrl ) )
                {
                    IDownloadFileTask task = member.GetAvatar( null );
                    task.Completed += new AsyncTaskCompletedEventHandler( this.LoadAvatarCompleted );
                }
                else
                {
                    this.LoadDefaultAvatar();
                }
            }
        }

        private void LoadDefaultAvatar()
        {
            // Both ImageLocation and Image are cleared so the skin image is what shows, centred
            // rather than zoomed.
            this.imgUserHeader.ImageLocation = null;
            this.imgUserHeader.Image = null;
            this.imgUserHeader.SkinName = "ImageDefaultHeaderLarge";
            this.imgUserHeader.SizeMode = PictureBoxSizeMode.CenterImage;
        }

        private void LoadAvatarCompleted( object sender, AsyncTaskCompletedEventArgs e )
        {
            this.SafeInvoke( new AsyncTaskCompletedEventHandler( this.OnSafeLoadAvatarCompleted ), sender, e );
        }

        private void OnSafeLoadAvatarCompleted( object sender, AsyncTaskCompletedEventArgs e )
        {
            // The downloaded file's path comes from the finished task; an empty path or a missing
            // file gives the default avatar.
            string path = ( e.Task as IDownloadFileTask ).DestFileName;
            if ( !string.IsNullOrEmpty( path ) && System.IO.File.Exists( path ) )
            {
                try
                {
                    using( System.IO.FileStream fs = System.IO.File.OpenRead( path ) )
                    {
                        using ( System.Drawing.Image image = System.Drawing.Image.FromStream( fs ) )
                        {
                            // The circular copy is a separate bitmap, so the decoded image and its
                            // stream can be released at the end of these using blocks. A previous
                            // avatar bitmap (not the shared skin image) is released once replaced.
                            System.Drawing.Image old = this.imgUserHeader.IsSkinValid ? null : this.imgUserHeader.Image;
                            this.imgUserHeader.Image = AvatorToCircular( image );
                            if ( old != null )
                            {
                                old.Dispose();
                            }
                            // SkinName is cleared after the bitmap is assigned, and
                            // LoadDefaultAvatar sets it back.
                            this.imgUserHeader.SkinName = string.Empty;
                        }
                    }
                }
                catch ( Exception ex )
                {
                    // A file that cannot be read or decoded gives the default avatar, and the
                    // exception is logged.
                    this.LoadDefaultAvatar();

					Loger.Write( ex );
                }
            }
            else
            {
                this.LoadDefaultAvatar();
            }
        }

        /// <summary>
        /// Scales the whole source image into a fixed 80 by 80 square clipped to a circle, so a 120
        /// by 90 image is scaled by 2/3 horizontally and 8/9 vertically. Because the clip also
        /// applies to the rings, only the inner 4 pixels of the 8-pixel grey border show, and the
        /// 3-pixel white ring inset by 3 covers 1.5 to 4.5 pixels in from the edge.
        /// </summary>
        private System.Drawing.Bitmap AvatorToCircular( System.Drawing.Image image )
        {
            int width = 80;
            int height = 80;

            System.Drawing.Bitmap b = new System.Drawing.Bitmap( width, height );
            using ( System.Drawing.Graphics g = System.Drawing.Graphics.FromImage( b ) )
            {
                try
                {
                    using ( System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath() )
                    {
                        path.AddEllipse( 0, 0, width, height );
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                        g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

                        g.Clear( System.Drawing.Color.Transparent );
                        g.SetClip( path );

                        g.DrawImage( image, new System.Drawing.Rectangle( 0, 0, width, height ), new System.Drawing.Rectangle( 0, 0, image.Width, image.Height ), System.Drawing.GraphicsUnit.Pixel );

                        System.Drawing.Pen pen = new System.Drawing.Pen( System.Drawing.Color.FromArgb( 220, 226, 229 ), 8 );
                        System.Drawing.Rectangle r = new System.Drawing.Rectangle( 0, 0, width, width );
                        g.DrawEllipse( pen, r );
                        pen.Dispose();

                        pen = new System.Drawing.Pen( System.Drawing.Color.White, 3 );
                        r = new System.Drawing.Rectangle( 3, 3, width - 6, height - 6 );
                        g.DrawEllipse( pen, r );
                        pen.Dispose();
                    }
                }
                catch( Exception ex )
                {
					// On a drawing error the bitmap is still returned with whatever was drawn
					// before the error.
					Loger.Write( ex );
                }
            }

            return b;
        }

        private void OnMemberInfoChanged( object sender, EventArgs e )
        {
            this.SafeBeginInvoke( new System.EventHandler( this.OnSafeMemberInfoChanged ), sender, e );
        }

        private void OnSafeMemberInfoChanged( object sender, EventArgs e )
        {
            this.LoadInfo();
        }

        private void imgUserHeader_Click( object sender, EventArgs e )
        {
            // Logged-on members are sent to the profile-edit page through PageIndex_Switch; others
            // get the login dialog.
            if ( ServicesCenter.HasLogon )
            {
                if ( null != this.PageIndex_Switch )
                {
                    this.PageIndex_Switch( PageSwitchIndex.PAGE_EDITPROFILE, EventArgs.Empty );
                }
            }
            else
            {
                LoginForm.ShowLoginDialog( this, LoginFormPage.Login, string.Empty, false );
            }
        }

        /// <summary>
        /// The target page is passed in the sender argument, with EventArgs.Empty as the arguments.
        /// </summary>
        public event EventHandler PageIndex_Switch;

        LicenseDropListPage LicenseList
        {
            get
            {
                // Created once, made 80 pixels taller than its default height, and added to this
                // page's controls.
                if ( null == this.licenseList )
                {
                    licenseList = new LicenseDropListPage();
                    licenseList.Visible = true;
                    this.licenseList.Height += 80;
                   
                    this.GControls.Add( this.licenseList );
                }

                return this.licenseList;
            }
        }

        private void btnRefresh_Click( object sender, EventArgs e )
        {
            // The button is disabled even when there is no current product to reload, and the
            // timer still re-enables it.
            this.btnRefresh.Enabled = false;

            IProduction production = ServicesCenter.CurrenProduction;

            if ( null != production )
            {
                production.Licenses.Load( SyncLoadKind.Force, ServicesCenter.CurrentMember );
            }

            // A due time of 30000 milliseconds with a period of -1 makes the callback run once, 30
            // seconds after the click.
            this.btnTimer = new System.Threading.Timer( new System.Threading.TimerCallback( ActiveRefresh ), null, 30000, -1 );
        }

        /// <summary>
        /// Runs on a System.Threading.Timer callback thread and re-enables the refresh button; if
        /// setting Enabled throws, the timer is disposed.
        /// </summary>
        private void ActiveRefresh( object state )
        {
            try
            {
                this.btnRefresh.Enabled = true;
            }
            catch
            {
                if ( null != this.btnTimer )
                {
                    this.btnTimer.Dispose();
                }
            }
        }
    }
}
