using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;

namespace Syromex.AppFramework.Foundation
{
    partial class LoginSuccessPage
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            imgResult = new GImage();
            lbTitle = new GLabel();
            lbName = new GLabel();
            lbEmail = new GLabel();
            btnOK = new GButton();
            ((System.ComponentModel.ISupportInitialize)(imgResult)).BeginInit();
            SuspendLayout();
            // 
            // imgResult
            // 
            imgResult.InitialImage = null;
            imgResult.Location = new Point(158, 120);
            imgResult.Name = "imgResult";
            imgResult.Size = new Size(62, 62);
            imgResult.SizeMode = PictureBoxSizeMode.AutoSize;
            imgResult.SkinName = "ImageStatus";
            // 
            // lbTitle
            // 
            lbTitle.Anchor = AnchorStyles.Top;
            lbTitle.Font = new Font("Tahoma", 12F);
            lbTitle.ForeColor = Color.FromArgb(69, 69, 69);
            lbTitle.Location = new Point(0, 204);
            lbTitle.Name = "lbTitle";
            lbTitle.Size = new Size(378, 19);
            lbTitle.Text = "Welcome";
            lbTitle.TextAlign = ContentAlignment.TopCenter;
            // 
            // lbName
            // 
            lbName.Anchor = AnchorStyles.Top;
            lbName.AutoEllipsis = true;
            lbName.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            lbName.ForeColor = Color.FromArgb(69, 69, 69);
            lbName.Location = new Point(10, 236);
            lbName.Name = "lbName";
            lbName.Size = new Size(358, 17);
            lbName.Text = "Hi";
            lbName.TextAlign = ContentAlignment.TopCenter;
            // 
            // lbEmail
            // 
            lbEmail.Anchor = AnchorStyles.Top;
            lbEmail.AutoEllipsis = true;
            lbEmail.Font = new Font("Tahoma", 9F);
            lbEmail.ForeColor = Color.FromArgb(162, 162, 162);
            lbEmail.Location = new Point(10, 262);
            lbEmail.Name = "lbEmail";
            lbEmail.Size = new Size(358, 14);
            lbEmail.Text = "name@email.com";
            lbEmail.TextAlign = ContentAlignment.TopCenter;
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Top;
            btnOK.AutoSize = true;
            btnOK.BackgroundSkin = "ButtonSmallBlue";
            btnOK.Font = new Font("Tahoma", 10F);
            btnOK.Location = new Point(139, 303);
            btnOK.MinimumSize = new Size(100, 27);
            btnOK.Name = "btnOK";
            btnOK.Padding = new Padding(5, 3, 5, 3);
            btnOK.Size = new Size(100, 27);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // LoginSuccessPage
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            Font = new Font("Tahoma", 8F);
            GControls.Add(btnOK);
            GControls.Add(imgResult);
            GControls.Add(lbTitle);
            GControls.Add(lbName);
            GControls.Add(lbEmail);
            Name = "LoginSuccessPage";
            Size = new Size(378, 508);
            ((System.ComponentModel.ISupportInitialize)(imgResult)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private GImage imgResult;
        private GLabel lbTitle;
        private GLabel lbName;
        private GLabel lbEmail;
        private GButton btnOK;
    }
}
