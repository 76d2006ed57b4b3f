/*
 * Shows a fixed confirmation page with a status image, a message and one button; clicking the
 * button raises PageIndex_Switch with PageSwitchIndex.PAGE_LICENSE as the sender, so the host can
 * move to the license page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;
using Syromex.AppFramework.Common;

namespace Syromex.AppFramework.Foundation
{
    [ToolboxItem( false )]
    public class ChangePasswordSuccessPage : GUserControl
    {
        public event EventHandler PageIndex_Switch;

        private IContainer components;
        private GImage imgStatus;
        private GLabel lbSuccessInfo;
        private GButton btnContunue;

        public ChangePasswordSuccessPage()
        {
            InitializeComponent();
        }

        private void btnContunue_Click( object sender, EventArgs e )
        {
            // The target page travels as the sender argument, not in the event args; nothing
            // happens if no handler is attached.
            if( PageIndex_Switch != null )
                PageIndex_Switch( PageSwitchIndex.PAGE_LICENSE, EventArgs.Empty );
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.imgStatus = new GImage();
            this.lbSuccessInfo = new GLabel();
            this.btnContunue = new GButton();
            ( (ISupportInitialize)( this.imgStatus ) ).BeginInit();
            this.SuspendLayout();
            // imgStatus
            this.imgStatus.Location = new Point( 368, 150 );
            this.imgStatus.Name = "imgStatus";
            this.imgStatus.Size = new Size( 78, 64 );
            this.imgStatus.SkinName = "ImageStatus";
            this.imgStatus.TabIndex = 3;
            // lbSuccessInfo
            this.lbSuccessInfo.AutoHeight = true;
            this.lbSuccessInfo.Font = new Font( "Tahoma", 18F, FontStyle.Regular, GraphicsUnit.Pixel );
            this.lbSuccessInfo.ForeColor = Color.FromArgb( 69, 69, 69 );
            this.lbSuccessInfo.Location = new Point( 0, 244 );
            this.lbSuccessInfo.Name = "lbSuccessInfo";
            this.lbSuccessInfo.Size = new Size( 814, 22 );
            this.lbSuccessInfo.TabIndex = 2;
            this.lbSuccessInfo.Text = "Your password has been changed!";
            this.lbSuccessInfo.TextAlign = ContentAlignment.TopCenter;
            // btnContunue
            this.btnContunue.AutoSize = true;
            this.btnContunue.BackgroundSkin = "ButtonBigWhite";
            this.btnContunue.Font = new Font( "Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel );
            this.btnContunue.ForeColor = Color.FromArgb( 69, 69, 69 );
            this.btnContunue.Location = new Point( 332, 439 );
            this.btnContunue.MinimumSize = new Size( 150, 33 );
            this.btnContunue.Name = "btnContunue";
            this.btnContunue.Size = new Size( 150, 33 );
            this.btnContunue.TabIndex = 4;
            this.btnContunue.Text = "Click here to continue";
            this.btnContunue.Click += new EventHandler( this.btnContunue_Click );
            // ChangePasswordSuccessPage
            this.AutoScaleDimensions = new SizeF( 96F, 96F );
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.GControls.Add( this.btnContunue );
            this.GControls.Add( this.lbSuccessInfo );
            this.GControls.Add( this.imgStatus );
            this.Name = "ChangePasswordSuccessPage";
            this.Size = new Size( 814, 504 );
            ( (ISupportInitialize)( this.imgStatus ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();
        }
    }
}
