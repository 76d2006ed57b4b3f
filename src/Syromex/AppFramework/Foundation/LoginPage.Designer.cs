using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;

namespace Syromex.AppFramework.Foundation
{
    partial class LoginPage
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
            tbEmail = new GTextBox();
            tbPassword = new GTextBox();
            btnEye = new GButton();
            lbError = new GLabel();
            btnLogin = new GButton();
            linkRegister = new GLinkLabel();
            btnFacebook = new GButton();
            btnTwitter = new GButton();
            btnGoogle = new GButton();
            SuspendLayout();
            // 
            // lbTitle
            // 
            lbTitle.Anchor = AnchorStyles.Top;
            lbTitle.Font = new Font("Tahoma", 14F);
            lbTitle.ForeColor = Color.FromArgb(69, 69, 69);
            lbTitle.Location = new Point(0, 40);
            lbTitle.Name = "lbTitle";
            lbTitle.Size = new Size(378, 23);
            lbTitle.Text = "Sign in";
            lbTitle.TextAlign = ContentAlignment.TopCenter;
            // 
            // tbEmail
            // 
            tbEmail.Anchor = AnchorStyles.Top;
            tbEmail.BackColor = Color.White;
            tbEmail.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            tbEmail.ForeColor = Color.FromArgb(69, 69, 69);
            tbEmail.Location = new Point(39, 90);
            tbEmail.MaxLength = 100;
            tbEmail.Name = "tbEmail";
            tbEmail.Padding = new Padding(10, 7, 10, 7);
            tbEmail.PlaceHolderStyle = PlaceHolderStyle.FocusHide;
            tbEmail.PlaceHolderText = "Email";
            tbEmail.Size = new Size(300, 36);
            tbEmail.TabIndex = 0;
            tbEmail.TabStop = true;
            // 
            // tbPassword
            // 
            tbPassword.Anchor = AnchorStyles.Top;
            tbPassword.BackColor = Color.White;
            tbPassword.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            tbPassword.ForeColor = Color.FromArgb(69, 69, 69);
            tbPassword.Location = new Point(39, 138);
            tbPassword.MaxLength = 32;
            tbPassword.Name = "tbPassword";
            tbPassword.Padding = new Padding(10, 7, 36, 7);
            tbPassword.PasswordChar = '*';
            tbPassword.PlaceHolderStyle = PlaceHolderStyle.FocusHide;
            tbPassword.PlaceHolderText = "Password or registration code";
            tbPassword.Size = new Size(270, 36);
            tbPassword.TabIndex = 1;
            tbPassword.TabStop = true;
            // 
            // btnEye
            // 
            btnEye.Anchor = AnchorStyles.Top;
            btnEye.BackgroundSkin = "";
            btnEye.GlyphSkin = "ButtonEye";
            btnEye.Location = new Point(311, 144);
            btnEye.Name = "btnEye";
            btnEye.Size = new Size(28, 24);
            btnEye.TabStop = false;
            btnEye.Text = "*";
            btnEye.ToolTip = "Show your password or registration code.";
            btnEye.UseSysBackground = false;
            btnEye.Click += new System.EventHandler(btnEye_Click);
            // 
            // lbError
            // 
            lbError.Anchor = AnchorStyles.Top;
            lbError.AutoHeight = true;
            lbError.Font = new Font("Tahoma", 9F);
            lbError.ForeColor = Color.FromArgb(255, 68, 59);
            lbError.Location = new Point(39, 182);
            lbError.Name = "lbError";
            lbError.Size = new Size(300, 14);
            lbError.TextAlign = ContentAlignment.TopLeft;
            // 
            // btnLogin
            // 
            btnLogin.Anchor = AnchorStyles.Top;
            btnLogin.BackgroundSkin = "ButtonBigBlue";
            btnLogin.Font = new Font("Tahoma", 10F);
            btnLogin.Location = new Point(39, 212);
            btnLogin.MinimumSize = new Size(300, 36);
            btnLogin.Name = "btnLogin";
            btnLogin.Size = new Size(300, 36);
            btnLogin.TabIndex = 2;
            btnLogin.Text = "Sign in";
            btnLogin.Click += new System.EventHandler(btnLogin_Click);
            // 
            // linkRegister
            // 
            linkRegister.ActiveLinkColor = Color.FromArgb(0, 157, 223);
            linkRegister.Anchor = AnchorStyles.Top;
            linkRegister.Font = new Font("Tahoma", 9F);
            linkRegister.LinkBehavior = LinkBehavior.NeverUnderline;
            linkRegister.LinkColor = Color.FromArgb(0, 157, 223);
            linkRegister.Location = new Point(39, 260);
            linkRegister.Name = "linkRegister";
            linkRegister.Size = new Size(300, 14);
            linkRegister.TabIndex = 3;
            linkRegister.TabStop = true;
            linkRegister.Text = "<a>Create an account</a>";
            linkRegister.TextAlign = ContentAlignment.TopCenter;
            linkRegister.LinkClicked += new GLinkLabelLinkClickedEventHandler(linkRegister_LinkClicked);
            // 
            // btnFacebook
            // 
            btnFacebook.Anchor = AnchorStyles.Top;
            btnFacebook.BackgroundSkin = "ButtonBigWhite";
            btnFacebook.Font = new Font("Tahoma", 9F);
            btnFacebook.Location = new Point(39, 310);
            btnFacebook.MinimumSize = new Size(300, 32);
            btnFacebook.Name = "btnFacebook";
            btnFacebook.Size = new Size(300, 32);
            btnFacebook.TabIndex = 4;
            btnFacebook.Text = "Facebook Account";
            btnFacebook.Click += new System.EventHandler(btnFacebook_Click);
            // 
            // btnTwitter
            // 
            btnTwitter.Anchor = AnchorStyles.Top;
            btnTwitter.BackgroundSkin = "ButtonBigWhite";
            btnTwitter.Font = new Font("Tahoma", 9F);
            btnTwitter.Location = new Point(39, 352);
            btnTwitter.MinimumSize = new Size(300, 32);
            btnTwitter.Name = "btnTwitter";
            btnTwitter.Size = new Size(300, 32);
            btnTwitter.TabIndex = 5;
            btnTwitter.Text = "Twitter Account";
            btnTwitter.Click += new System.EventHandler(btnTwitter_Click);
            // 
            // btnGoogle
            // 
            btnGoogle.Anchor = AnchorStyles.Top;
            btnGoogle.BackgroundSkin = "ButtonBigWhite";
            btnGoogle.Font = new Font("Tahoma", 9F);
            btnGoogle.Location = new Point(39, 394);
            btnGoogle.MinimumSize = new Size(300, 32);
            btnGoogle.Name = "btnGoogle";
            btnGoogle.Size = new Size(300, 32);
            btnGoogle.TabIndex = 6;
            btnGoogle.Text = "Google Account";
            btnGoogle.Click += new System.EventHandler(btnGoogle_Click);
            // 
            // LoginPage
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            Font = new Font("Tahoma", 8F);
            GControls.Add(lbTitle);
            GControls.Add(tbEmail);
            GControls.Add(tbPassword);
            GControls.Add(btnEye);
            GControls.Add(lbError);
            GControls.Add(btnLogin);
            GControls.Add(linkRegister);
            GControls.Add(btnFacebook);
            GControls.Add(btnTwitter);
            GControls.Add(btnGoogle);
            Name = "LoginPage";
            Size = new Size(378, 508);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private GLabel lbTitle;
        private GTextBox tbEmail;
        private GTextBox tbPassword;
        private GButton btnEye;
        private GLabel lbError;
        private GButton btnLogin;
        private GLinkLabel linkRegister;
        private GButton btnFacebook;
        private GButton btnTwitter;
        private GButton btnGoogle;
    }
}
