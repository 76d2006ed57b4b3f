using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;

namespace Syromex.AppFramework.Foundation
{
    partial class LoginFailPage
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
            lbTitle = new GLabel();
            imgResult = new GImage();
            linkErrorText = new GLinkLabel();
            btnReLogin = new GButton();
            ((System.ComponentModel.ISupportInitialize)(imgResult)).BeginInit();
            SuspendLayout();
            // 
            // lbTitle
            // 
            lbTitle.Anchor = AnchorStyles.Top;
            lbTitle.AutoSize = true;
            lbTitle.Font = new Font("Tahoma", 12F);
            lbTitle.ForeColor = Color.FromArgb(69, 69, 69);
            lbTitle.Location = new Point(113, 228);
            lbTitle.Name = "lbTitle";
            lbTitle.Size = new Size(152, 19);
            lbTitle.Text = "Sorry, sign in failed.";
            lbTitle.TextAlign = ContentAlignment.TopCenter;
            // 
            // imgResult
            // 
            imgResult.InitialImage = null;
            imgResult.Location = new Point(158, 130);
            imgResult.Name = "imgResult";
            imgResult.Size = new Size(62, 62);
            imgResult.SizeMode = PictureBoxSizeMode.AutoSize;
            imgResult.SkinName = "ImageStatus(1)";
            // 
            // linkErrorText
            // 
            linkErrorText.ActiveLinkColor = Color.FromArgb(0, 157, 223);
            linkErrorText.Anchor = AnchorStyles.Top;
            linkErrorText.AutoHeight = true;
            linkErrorText.Font = new Font("Tahoma", 9F);
            linkErrorText.ForeColor = Color.FromArgb(69, 69, 69);
            linkErrorText.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            linkErrorText.LinkColor = Color.FromArgb(0, 157, 223);
            linkErrorText.Location = new Point(0, 260);
            linkErrorText.Name = "linkErrorText";
            linkErrorText.Size = new Size(378, 14);
            linkErrorText.TabStop = true;
            linkErrorText.Text = "Error";
            linkErrorText.TextAlign = ContentAlignment.TopCenter;
            // 
            // btnReLogin
            // 
            btnReLogin.Anchor = AnchorStyles.Top;
            btnReLogin.AutoSize = true;
            btnReLogin.BackgroundSkin = "ButtonSmallBlue";
            btnReLogin.Font = new Font("Tahoma", 10F);
            btnReLogin.Location = new Point(139, 303);
            btnReLogin.MinimumSize = new System.Drawing.Size(100, 27);
            btnReLogin.Name = "btnReLogin";
            btnReLogin.Padding = new System.Windows.Forms.Padding(5, 3, 5, 3);
            btnReLogin.Size = new System.Drawing.Size(100, 27);
            btnReLogin.TabIndex = 1;
            btnReLogin.Text = "Sign in again";
            btnReLogin.Click += new System.EventHandler(btnReLogin_Click);
            // 
            // LoginFailPage
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            BackColor = System.Drawing.Color.White;
            Font = new System.Drawing.Font("Tahoma", 8F);
            GControls.Add(btnReLogin);
            GControls.Add(imgResult);
            GControls.Add(lbTitle);
            GControls.Add(linkErrorText);
            Name = "LoginFailPage";
            Size = new System.Drawing.Size(378, 508);
            ((System.ComponentModel.ISupportInitialize)(imgResult)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
               
        private GLabel lbTitle;
        private GImage imgResult;
        private GLinkLabel linkErrorText;
        private GButton btnReLogin;
    }
}
