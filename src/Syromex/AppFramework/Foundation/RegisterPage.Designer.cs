using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;

namespace Syromex.AppFramework.Foundation
{
    partial class RegisterPage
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
            tbRepeat = new GTextBox();
            cbPrivacy = new GCheckBox();
            lbError = new GLabel();
            btnRegister = new GButton();
            linkLogin = new GLinkLabel();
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
            lbTitle.Text = "Create an account";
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
            tbPassword.MaxLength = 16;
            tbPassword.Name = "tbPassword";
            tbPassword.Padding = new Padding(10, 7, 10, 7);
            tbPassword.PasswordChar = '*';
            tbPassword.PlaceHolderStyle = PlaceHolderStyle.FocusHide;
            tbPassword.PlaceHolderText = "Password (6-16 characters)";
            tbPassword.Size = new Size(300, 36);
            tbPassword.TabIndex = 1;
            tbPassword.TabStop = true;
            // 
            // tbRepeat
            // 
            tbRepeat.Anchor = AnchorStyles.Top;
            tbRepeat.BackColor = Color.White;
            tbRepeat.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            tbRepeat.ForeColor = Color.FromArgb(69, 69, 69);
            tbRepeat.Location = new Point(39, 186);
            tbRepeat.MaxLength = 16;
            tbRepeat.Name = "tbRepeat";
            tbRepeat.Padding = new Padding(10, 7, 10, 7);
            tbRepeat.PasswordChar = '*';
            tbRepeat.PlaceHolderStyle = PlaceHolderStyle.FocusHide;
            tbRepeat.PlaceHolderText = "Repeat the password";
            tbRepeat.Size = new Size(300, 36);
            tbRepeat.TabIndex = 2;
            tbRepeat.TabStop = true;
            // 
            // cbPrivacy
            // 
            cbPrivacy.Anchor = AnchorStyles.Top;
            cbPrivacy.Font = new Font("Tahoma", 8F);
            cbPrivacy.ForeColor = Color.FromArgb(69, 69, 69);
            cbPrivacy.Location = new Point(39, 232);
            cbPrivacy.Name = "cbPrivacy";
            cbPrivacy.Size = new Size(300, 30);
            cbPrivacy.TabIndex = 3;
            cbPrivacy.TabStop = true;
            cbPrivacy.Text = "I have read and agree to the instructions and Privacy Policy";
            cbPrivacy.WordWrap = true;
            // 
            // lbError
            // 
            lbError.Anchor = AnchorStyles.Top;
            lbError.AutoHeight = true;
            lbError.Font = new Font("Tahoma", 9F);
            lbError.ForeColor = Color.FromArgb(255, 68, 59);
            lbError.Location = new Point(39, 268);
            lbError.Name = "lbError";
            lbError.Size = new Size(300, 14);
            // 
            // btnRegister
            // 
            btnRegister.Anchor = AnchorStyles.Top;
            btnRegister.BackgroundSkin = "ButtonBigBlue";
            btnRegister.Font = new Font("Tahoma", 10F);
            btnRegister.Location = new Point(39, 296);
            btnRegister.MinimumSize = new Size(300, 36);
            btnRegister.Name = "btnRegister";
            btnRegister.Size = new Size(300, 36);
            btnRegister.TabIndex = 4;
            btnRegister.Text = "Create account";
            btnRegister.Click += new System.EventHandler(btnRegister_Click);
            // 
            // linkLogin
            // 
            linkLogin.ActiveLinkColor = Color.FromArgb(0, 157, 223);
            linkLogin.Anchor = AnchorStyles.Top;
            linkLogin.Font = new Font("Tahoma", 9F);
            linkLogin.LinkBehavior = LinkBehavior.NeverUnderline;
            linkLogin.LinkColor = Color.FromArgb(0, 157, 223);
            linkLogin.Location = new Point(39, 346);
            linkLogin.Name = "linkLogin";
            linkLogin.Size = new Size(300, 14);
            linkLogin.TabIndex = 5;
            linkLogin.TabStop = true;
            linkLogin.Text = "<a>Sign in</a>";
            linkLogin.TextAlign = ContentAlignment.TopCenter;
            linkLogin.LinkClicked += new GLinkLabelLinkClickedEventHandler(linkLogin_LinkClicked);
            // 
            // RegisterPage
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            Font = new Font("Tahoma", 8F);
            GControls.Add(lbTitle);
            GControls.Add(tbEmail);
            GControls.Add(tbPassword);
            GControls.Add(tbRepeat);
            GControls.Add(cbPrivacy);
            GControls.Add(lbError);
            GControls.Add(btnRegister);
            GControls.Add(linkLogin);
            Name = "RegisterPage";
            Size = new Size(378, 508);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private GLabel lbTitle;
        private GTextBox tbEmail;
        private GTextBox tbPassword;
        private GTextBox tbRepeat;
        private GCheckBox cbPrivacy;
        private GLabel lbError;
        private GButton btnRegister;
        private GLinkLabel linkLogin;
    }
}
