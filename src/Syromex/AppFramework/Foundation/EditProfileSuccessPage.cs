/*
 * Shows a success page with a status image, a fixed English message and a Close button on an 814
 * by 504 surface. It has no language override, so the message keeps the text set in
 * InitializeComponent. Clicking Close raises WsFormClose for the host to handle.
 */
using System;
using System.ComponentModel;
using Syromex.AppFramework.Foundation;
using Syromex.AppFramework.Services;
using WUL.Ctrls;
using System.Windows.Forms;
using System.Drawing;


namespace Syromex.AppFramework.Foundation
{
    [ToolboxItem(true)]
    public class EditProfileSuccessPage : GUserControl
    {
        private System.ComponentModel.IContainer components;
        private WUL.Ctrls.GImage imgStatus;
        private WUL.Ctrls.GLabel lbSuccessInfo;
        private WUL.Ctrls.GButton btnClose;

        public EditProfileSuccessPage()
        {
            InitializeComponent();
        }

        #region EVENTS EXPOSING

        #region SwitchPageHanlder
        /// <summary>
        /// Backing delegate for WsFormClose; the explicit add and remove accessors only combine
        /// handlers into it and remove them from it.
        /// </summary>
        private EventHandler WsFormCloseSwitch;
        /// <summary>
        /// 当关闭按钮点击触发信件
        /// </summary>
        public event EventHandler WsFormClose
        {
            add
            {
                WsFormCloseSwitch += value;
            }
            remove
            {
                WsFormCloseSwitch -= value;
            }
        }

        /// <summary>
        /// 触发关闭页面信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Raised with a null sender and EventArgs.Empty; with no subscribers the click is
            // ignored.
            if (WsFormCloseSwitch != null)
            {
                WsFormCloseSwitch(null, EventArgs.Empty);
            }
        }
        #endregion
        private EventHandler WsPageIndexSwitch;
        /// <summary>
        /// 页面切换触发Handle
        /// </summary>
        public event EventHandler PageIndex_Switch
        {
            add
            {
                WsPageIndexSwitch += value;
            }
            remove
            {
                WsPageIndexSwitch -= value;
            }
        }

        #endregion

        /// <summary>
        /// Disposes the designer container only when disposing and when one exists, then calls the
        /// base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.imgStatus = new WUL.Ctrls.GImage();
            this.lbSuccessInfo = new WUL.Ctrls.GLabel();
            this.btnClose = new WUL.Ctrls.GButton();
            ((System.ComponentModel.ISupportInitialize)(this.imgStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // imgStatus
            // 
            this.imgStatus.Location = new System.Drawing.Point(368, 150);
            this.imgStatus.Name = "imgStatus";
            this.imgStatus.Size = new System.Drawing.Size(78, 64);
            this.imgStatus.SkinName = "ImageStatus";
            // 
            // lbSuccessInfo
            // 
            this.lbSuccessInfo.AutoSize = true;
            this.lbSuccessInfo.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbSuccessInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.lbSuccessInfo.Location = new System.Drawing.Point(243, 244);
            this.lbSuccessInfo.Name = "lbSuccessInfo";
            this.lbSuccessInfo.Size = new System.Drawing.Size(329, 22);
            this.lbSuccessInfo.Text = "Profile modified successfully,thanks you!";
            this.lbSuccessInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnClose
            // 
            this.btnClose.AutoSize = true;
            this.btnClose.BackgroundSkin = "ButtonBigWhite";
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.btnClose.Location = new System.Drawing.Point(332, 439);
            this.btnClose.MinimumSize = new System.Drawing.Size(150, 33);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(150, 33);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // EditProfileSuccessPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.GControls.Add(this.imgStatus);
            this.GControls.Add(this.lbSuccessInfo);
            this.GControls.Add(this.btnClose);
            this.Name = "EditProfileSuccessPage";
            this.Size = new System.Drawing.Size(814, 504);
            ((System.ComponentModel.ISupportInitialize)(this.imgStatus)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
