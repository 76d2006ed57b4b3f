/*
 * Shows a failure page with a status image, a message label and a Close button, laid out at fixed
 * pixel positions on an 814 by 504 surface. Clicking Close raises WsFormClose for the host to
 * handle, and the message text is reloaded from Languages whenever the language changes.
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
    public class EditProfileFailPage : GUserControl
    {
        private System.ComponentModel.IContainer components;
        private WUL.Ctrls.GImage imgStatus;
        private WUL.Ctrls.GLabel lbFailInfo;
        private WUL.Ctrls.GButton btnClose;

        public EditProfileFailPage()
        {
            InitializeComponent();
        }
        #region 多语言重写

        /// <summary>
        /// Calls the base first and then overwrites the label with Languages.INF_InternetFailed, so
        /// the English text set in InitializeComponent is only a default.
        /// </summary>
        protected override void OnLanguageChanged(EventArgs args)
        {
            base.OnLanguageChanged(args);
            lbFailInfo.Text = Languages.INF_InternetFailed; 
        }
        #endregion
        #region 消息重写 关闭按键处理方式

        /// <summary>
        /// 注册关闭消息处理方式
        /// </summary>
        private EventHandler WsFormCloseSwitch;
        /// <summary>
        /// 页面切换触发参数
        /// </summary>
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

        /// <summary>
        /// 注册关闭消息处理方式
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
            // When no handler is attached the click does nothing; subscribers receive a null
            // sender and EventArgs.Empty rather than the button.
            if (WsFormCloseSwitch != null)
            {
                WsFormCloseSwitch(null, EventArgs.Empty);
            }
        }

        #endregion

        /// <summary>
        /// Disposes the designer container only when disposing and when one exists, then defers to
        /// the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Positions, sizes and font sizes here are pixels at 96 DPI; AutoScaleMode.Dpi rescales
        /// them on screens with other settings.
        /// </summary>
        private void InitializeComponent()
        {
            this.imgStatus = new WUL.Ctrls.GImage();
            this.lbFailInfo = new WUL.Ctrls.GLabel();
            this.btnClose = new WUL.Ctrls.GButton();
            ((System.ComponentModel.ISupportInitialize)(this.imgStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // imgStatus
            // 
            this.imgStatus.Location = new System.Drawing.Point(376, 150);
            this.imgStatus.Name = "imgStatus";
            this.imgStatus.Size = new System.Drawing.Size(62, 62);
            this.imgStatus.SkinName = "ImageStatus(1)";
            this.imgStatus.TabIndex = 1;
            // 
            // lbFailInfo
            // 
            this.lbFailInfo.AutoSize = true;
            this.lbFailInfo.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbFailInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.lbFailInfo.Location = new System.Drawing.Point(147, 244);
            this.lbFailInfo.Name = "lbFailInfo";
            this.lbFailInfo.Size = new System.Drawing.Size(520, 22);
            this.lbFailInfo.TabIndex = 2;
            this.lbFailInfo.Text = "Internet connection failed,please check the connection and retry.";
            this.lbFailInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnClose
            // 
            this.btnClose.BackgroundSkin = "ButtonBigWhite";
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69)))));
            this.btnClose.Location = new System.Drawing.Point(332, 439);
            this.btnClose.MinimumSize = new System.Drawing.Size(150, 33);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(150, 33);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // EditProfileFailPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.GControls.Add(this.imgStatus);
            this.GControls.Add(this.lbFailInfo);
            this.GControls.Add(this.btnClose);
            this.Name = "EditProfileFailPage";
            this.Size = new System.Drawing.Size(814, 504);
            ((System.ComponentModel.ISupportInitialize)(this.imgStatus)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
