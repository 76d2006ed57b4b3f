/*
 * Shows one product as a row with its icon, name, description, an install-or-open button, a
 * learn-more link and an install progress bar drawn in the button's slot. Clicking the button
 * either runs the installed product or hides itself and hands the product to the progress bar,
 * whose Completed event comes back through SafeInvoke to refresh the product and restore the
 * button. CheckProductionStatus sets the button's skin and text from IsInstalled and its
 * visibility from the progress bar, for both language changes and install completion. The
 * product's Install and Remove events are passed on as ProductionChanged, and these subscriptions
 * are removed when the control is disposed.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;
using Syromex.AppFramework.Tasks;
using Syromex.AppFramework.Services;

namespace Syromex.AppFramework.Foundation
{
    [ToolboxItem(false)]
    public partial class AppItemControl : GUserControl
    {
        /// <summary>
        /// A public delegate field rather than an event; subscribers receive a null sender and
        /// EventArgs.Empty, not the product's original arguments.
        /// </summary>
        public EventHandler ProductionChanged;

        private System.ComponentModel.IContainer components;
        private GLabel linkExpireDate;
        private GLabel lbTitle;
        private GImage imgIcon;
        private GButton btnInstall;
        private GLinkLabel linkLearnMore;
        /// <summary>
        /// Placed over the button's area; its Visible flag decides whether CheckProductionStatus
        /// shows the button.
        /// </summary>
        private InstallAppProgressBar progressBar;

        public AppItemControl( IProduction production )
        {
            InitializeComponent();

            if ( !string.IsNullOrEmpty( production.PictureUrl ) )
            {
                // Products with a picture URL get their icon through LoadImageTask; otherwise the
                // generic application icon is used.
                LoadImageTask.Load( this.imgIcon, production.PictureUrl );
            }
            else
            {
                this.imgIcon.Image = SystemIcons.Application.ToBitmap();
            }

            this.production = production;
            this.lbTitle.Text = production.Name;
            this.linkExpireDate.Text = production.Description;

            progressBar.Completed += new AsyncTaskCompletedEventHandler( this.OnInstallCompleted );
            this.Disposed += new System.EventHandler( this.OnDisposed );

            // Install and Remove share one handler, so either change raises ProductionChanged the
            // same way.
            this.production.Install += new EventHandler( this.OnProductionChange );
            this.production.Remove += new EventHandler( this.OnProductionChange );
        }

        private void OnProductionChange( object sender, EventArgs e )
        {
            this.SafeBeginInvoke( new EventHandler( this.OnSafeProductionChange ), sender, e );
        }

        private void OnSafeProductionChange( object sender, EventArgs e )
        {
            if ( null != this.ProductionChanged )
            {
                this.ProductionChanged( null, EventArgs.Empty );
            }
        }

        protected override void OnLanguageChanged( EventArgs args )
        {
            base.OnLanguageChanged( args );

            this.CheckProductionStatus();
        }

        private void OnDisposed( object sender, EventArgs e )
        {
            // Removing through new delegates works because delegate equality compares target and
            // method.
            this.production.Install -= new EventHandler( this.OnProductionChange );
            this.production.Remove -= new EventHandler( this.OnProductionChange );
        }

        private void OnInstallCompleted( object sender, AsyncTaskCompletedEventArgs e )
        {
            this.SafeInvoke( new AsyncTaskCompletedEventHandler( this.OnSafeInstallCompleted ), sender, e );
        }

        private void OnSafeInstallCompleted( object sender, AsyncTaskCompletedEventArgs e )
        {
            // The progress bar is hidden before AsyncTaskCompleted so that CheckProductionStatus,
            // which sets the button's visibility to the opposite of the bar's, shows the button
            // again with the right skin.
            this.progressBar.Hide();
            this.AsyncTaskCompleted();

            // On failure the button stays available if the product is still not installed, and the
            // error code, text and product Id are traced.
            if ( TaskCompletedStatus.Success != e.Status )
            {
                if ( !this.production.IsInstalled )
                {
                    this.btnInstall.Show();
                }

                Trace.TraceError( "AppItemControl.OnSafeInstallCompleted - ErrorCode:{0}, ErrorText:{1}, Production:{2}", e.ErrorCode, e.ErrorText, this.production.Id );
                return;
            }

            if ( this.production.IsInstalled )
            {
                return;
            }

            this.btnInstall.Show();
        }

        private void CheckProductionStatus()
        {
            this.btnInstall.Visible = !this.progressBar.Visible;

            this.linkLearnMore.Text = Languages.INF_LearnMore;

            if ( this.production.IsInstalled )
            {
                this.btnInstall.BackgroundSkin = "ButtonOpen";
                this.btnInstall.Text = Languages.INF_Open;
                return;
            }
            else
            {
                this.btnInstall.BackgroundSkin = "ButtonInstall";
                this.btnInstall.Text = Languages.INF_INSTALL;
                return;
            }
        }

        private void AsyncTaskCompleted()
        {
            this.btnInstall.Hide();

            // Refresh runs before CheckProductionStatus, which reads IsInstalled to choose between
            // the Open and Install looks.
            this.production.Refresh();
            this.CheckProductionStatus();
        }

        private void btnInstall_Click( object sender, EventArgs e )
        {
            if ( this.production.IsInstalled )
            {
                // An installed product is started without waiting, and the whole row is then
                // hidden.
                this.production.Execute( this.ContainerHandle, ExecuteWait.NoWait );

                this.Hide();
            }
            else
            {
                // The install result arrives later through OnInstallCompleted.
                this.btnInstall.Hide();
                this.progressBar.StartInstall( this.production );
            }
        }

        private void linkLearnMore_LinkClicked( object sender, GLinkLabelLinkClickedEventArgs e )
        {
            string link = string.Empty;

            // Only customized products try the product-home link; an empty or null result falls
            // back to the homepage link.
            if ( this.production.IsCustomized )
            {
                link = this.production.GetLink( ProductionLinkType.ProductHome );
            }

            if ( string.IsNullOrEmpty( link ) )
            {
                link = this.production.GetLink( ProductionLinkType.Homepage );
            }

            WBHelper.OpenUrl( link, false );
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Lays out a 678 by 80 row with the button at x 615 and the hidden progress bar at x 603,
        /// both at y 22.
        /// </summary>
        private void InitializeComponent()
        {
            this.linkExpireDate = new GLabel();
            this.lbTitle = new GLabel();
            this.imgIcon = new GImage();
            this.btnInstall = new GButton();
            this.linkLearnMore = new GLinkLabel();
            this.progressBar = new InstallAppProgressBar();
            ( (ISupportInitialize)( this.imgIcon ) ).BeginInit();
            this.SuspendLayout();

            this.linkExpireDate.AutoEllipsis = true;
            this.linkExpireDate.Font = new Font( "Tahoma", 8F );
            this.linkExpireDate.ForeColor = Color.FromArgb( 162, 162, 162 );
            this.linkExpireDate.Location = new Point( 58, 42 );
            this.linkExpireDate.Name = "linkExpireDate";
            this.linkExpireDate.Size = new Size( 482, 35 );
            this.linkExpireDate.TabIndex = 10;
            this.linkExpireDate.Text = "ExpireDate";

            this.lbTitle.AutoEllipsis = true;
            this.lbTitle.Font = new Font( "Tahoma", 9F, FontStyle.Bold );
            this.lbTitle.ForeColor = Color.FromArgb( 69, 69, 69 );
            this.lbTitle.Location = new Point( 58, 22 );
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new Size( 482, 14 );
            this.lbTitle.TabIndex = 9;
            this.lbTitle.Text = "Title";

            this.imgIcon.ErrorImage = null;
            this.imgIcon.InitialImage = null;
            this.imgIcon.Location = new Point( 3, 16 );
            this.imgIcon.Name = "imgIcon";
            this.imgIcon.Size = new Size( 47, 47 );
            this.imgIcon.SizeMode = PictureBoxSizeMode.Zoom;
            this.imgIcon.TabIndex = 8;

            this.btnInstall.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnInstall.AutoSize = true;
            this.btnInstall.BackgroundSkin = "ButtonInstall";
            this.btnInstall.Font = new Font( "Tahoma", 7.5F );
            this.btnInstall.Location = new Point( 615, 22 );
            this.btnInstall.MinimumSize = new Size( 60, 17 );
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new Size( 60, 17 );
            this.btnInstall.TabIndex = 11;
            this.btnInstall.Text = "Install";
            this.btnInstall.Click += new System.EventHandler( this.btnInstall_Click );

            this.linkLearnMore.ActiveLinkColor = Color.FromArgb( 0, 150, 255 );
            this.linkLearnMore.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.linkLearnMore.AutoEllipsis = true;
            this.linkLearnMore.AutoSize = true;
            this.linkLearnMore.Font = new Font( "Tahoma", 8F, FontStyle.Underline );
            this.linkLearnMore.ForeColor = Color.FromArgb( 0, 150, 255 );
            this.linkLearnMore.LinkColor = Color.FromArgb( 69, 69, 69 );
            this.linkLearnMore.Location = new Point( 617, 42 );
            this.linkLearnMore.Name = "linkLearnMore";
            this.linkLearnMore.Size = new Size( 58, 13 );
            this.linkLearnMore.TabIndex = 12;
            this.linkLearnMore.TabStop = true;
            this.linkLearnMore.Text = "learn more";
            this.linkLearnMore.TextAlign = ContentAlignment.TopRight;
            this.linkLearnMore.LinkClicked += new GLinkLabelLinkClickedEventHandler( this.linkLearnMore_LinkClicked );

            this.progressBar.Font = new Font( "Tahoma", 8F );
            this.progressBar.Location = new Point( 603, 22 );
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size( 72, 17 );
            this.progressBar.TabIndex = 13;
            this.progressBar.TabStop = true;
            this.progressBar.Visible = false;

            this.AutoScaleDimensions = new SizeF( 96F, 96F );
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.GControls.Add( this.linkLearnMore );
            this.GControls.Add( this.imgIcon );
            this.GControls.Add( this.lbTitle );
            this.GControls.Add( this.linkExpireDate );
            this.GControls.Add( this.progressBar );
            this.GControls.Add( this.btnInstall );
            this.Name = "AppItemControl";
            this.Size = new Size( 678, 80 );
            ( (ISupportInitialize)( this.imgIcon ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();
        }
    }
}
