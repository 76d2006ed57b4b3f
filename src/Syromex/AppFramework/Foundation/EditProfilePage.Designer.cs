using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;

namespace Syromex.AppFramework.Foundation
{
    partial class EditProfilePage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            btnSave = new GButton();
            lbEmailIntroduce = new GLabel();
            lbEmail = new GLabel();
            lbNickName = new GLabel();
            lbFirstName = new GLabel();
            lbLastName = new GLabel();
            tbNickName = new GTextBox();
            tbFirstName = new GTextBox();
            tbLastName = new GTextBox();
            lbNickNameDescn = new GLabel();
            lbFirstNameDescn = new GLabel();
            lbLastNameDescn = new GLabel();
            lbErrorNickName = new GLabel();
            lbErrMsg = new GLabel();
            btnCancel = new GButton();
            btnTabProfile = new GButton();
            btnTabChangepassword = new GButton();
            SuspendLayout();
            // 
            // btnSave
            // 
            btnSave.BackgroundSkin = "ButtonBigBlue";
            btnSave.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnSave.Location = new Point(253, 434);
            btnSave.MinimumSize = new Size(150, 33);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(150, 33);
            btnSave.TabIndex = 3;
            btnSave.Text = "Edit Profile";
            btnSave.Click += new System.EventHandler(btnSave_Click);
            // 
            // lbEmailIntroduce
            // 
            lbEmailIntroduce.AutoHeight = true;
            lbEmailIntroduce.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lbEmailIntroduce.ForeColor = Color.FromArgb(69, 69, 69);
            lbEmailIntroduce.Location = new Point(3, 129);
            lbEmailIntroduce.Name = "lbEmailIntroduce";
            lbEmailIntroduce.Size = new Size(265, 17);
            lbEmailIntroduce.Text = " Email:";
            lbEmailIntroduce.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lbEmail
            // 
            lbEmail.AutoEllipsis = true;
            lbEmail.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lbEmail.ForeColor = Color.FromArgb(162, 162, 162);
            lbEmail.Location = new Point(289, 129);
            lbEmail.Name = "lbEmail";
            lbEmail.Size = new Size(522, 17);
            lbEmail.Text = "name@email.com";
            // 
            // lbNickName
            // 
            lbNickName.AutoHeight = true;
            lbNickName.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lbNickName.ForeColor = Color.FromArgb(69, 69, 69);
            lbNickName.Location = new Point(3, 165);
            lbNickName.Name = "lbNickName";
            lbNickName.Size = new Size(265, 17);
            lbNickName.Text = "Nickname:";
            lbNickName.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tbNickName
            // 
            tbNickName.BackColor = Color.White;
            tbNickName.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            tbNickName.ForeColor = Color.FromArgb(69, 69, 69);
            tbNickName.Location = new Point(285, 153);
            tbNickName.MaxLength = 32;
            tbNickName.Name = "tbNickName";
            tbNickName.Padding = new Padding(10, 7, 10, 7);
            tbNickName.Size = new Size(315, 42);
            tbNickName.TabIndex = 0;
            tbNickName.TabStop = true;
            // 
            // lbNickNameDescn
            // 
            lbNickNameDescn.AutoEllipsis = true;
            lbNickNameDescn.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lbNickNameDescn.ForeColor = Color.FromArgb(162, 162, 162);
            lbNickNameDescn.Location = new Point(289, 193);
            lbNickNameDescn.Name = "lbNickNameDescn";
            lbNickNameDescn.Size = new Size(522, 17);
            lbNickNameDescn.Text = "Shown on your account and in the forum";
            // 
            // lbFirstName
            // 
            lbFirstName.AutoHeight = true;
            lbFirstName.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lbFirstName.ForeColor = Color.FromArgb(69, 69, 69);
            lbFirstName.Location = new Point(3, 228);
            lbFirstName.Name = "lbFirstName";
            lbFirstName.Size = new Size(265, 17);
            lbFirstName.Text = "First name:";
            lbFirstName.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tbFirstName
            // 
            tbFirstName.BackColor = Color.White;
            tbFirstName.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            tbFirstName.ForeColor = Color.FromArgb(69, 69, 69);
            tbFirstName.Location = new Point(285, 216);
            tbFirstName.MaxLength = 32;
            tbFirstName.Name = "tbFirstName";
            tbFirstName.Padding = new Padding(10, 7, 10, 7);
            tbFirstName.Size = new Size(315, 42);
            tbFirstName.TabIndex = 1;
            tbFirstName.TabStop = true;
            // 
            // lbFirstNameDescn
            // 
            lbFirstNameDescn.AutoEllipsis = true;
            lbFirstNameDescn.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lbFirstNameDescn.ForeColor = Color.FromArgb(162, 162, 162);
            lbFirstNameDescn.Location = new Point(289, 256);
            lbFirstNameDescn.Name = "lbFirstNameDescn";
            lbFirstNameDescn.Size = new Size(522, 17);
            lbFirstNameDescn.Text = "Optional";
            // 
            // lbLastName
            // 
            lbLastName.AutoHeight = true;
            lbLastName.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lbLastName.ForeColor = Color.FromArgb(69, 69, 69);
            lbLastName.Location = new Point(3, 292);
            lbLastName.Name = "lbLastName";
            lbLastName.Size = new Size(265, 17);
            lbLastName.Text = "Last name:";
            lbLastName.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tbLastName
            // 
            tbLastName.BackColor = Color.White;
            tbLastName.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            tbLastName.ForeColor = Color.FromArgb(69, 69, 69);
            tbLastName.Location = new Point(285, 280);
            tbLastName.MaxLength = 32;
            tbLastName.Name = "tbLastName";
            tbLastName.Padding = new Padding(10, 7, 10, 7);
            tbLastName.Size = new Size(315, 42);
            tbLastName.TabIndex = 2;
            tbLastName.TabStop = true;
            // 
            // lbLastNameDescn
            // 
            lbLastNameDescn.AutoEllipsis = true;
            lbLastNameDescn.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lbLastNameDescn.ForeColor = Color.FromArgb(162, 162, 162);
            lbLastNameDescn.Location = new Point(289, 320);
            lbLastNameDescn.Name = "lbLastNameDescn";
            lbLastNameDescn.Size = new Size(522, 17);
            lbLastNameDescn.Text = "Optional";
            // 
            // lbErrorNickName
            // 
            lbErrorNickName.AutoEllipsis = true;
            lbErrorNickName.AutoSize = true;
            lbErrorNickName.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            lbErrorNickName.ForeColor = Color.Red;
            lbErrorNickName.Location = new Point(606, 166);
            lbErrorNickName.Name = "lbErrorNickName";
            lbErrorNickName.Size = new Size(16, 17);
            lbErrorNickName.Text = "*";
            lbErrorNickName.Visible = false;
            // 
            // lbErrMsg
            // 
            lbErrMsg.Anchor = AnchorStyles.Top;
            lbErrMsg.AutoHeight = true;
            lbErrMsg.Font = new Font("Tahoma", 9F);
            lbErrMsg.ForeColor = Color.FromArgb(255, 68, 59);
            lbErrMsg.Location = new Point(0, 364);
            lbErrMsg.Name = "lbErrMsg";
            lbErrMsg.Size = new Size(814, 14);
            lbErrMsg.TextAlign = ContentAlignment.TopCenter;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.AutoSize = true;
            btnCancel.BackgroundSkin = "ButtonBigWhite";
            btnCancel.Font = new Font("Tahoma", 10F);
            btnCancel.Location = new Point(411, 434);
            btnCancel.MinimumSize = new Size(150, 33);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(150, 33);
            btnCancel.TabIndex = 4;
            btnCancel.Text = "Cancel";
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // btnTabProfile
            // 
            btnTabProfile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnTabProfile.BackgroundSkin = "ButtonProfileTab(1)";
            btnTabProfile.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnTabProfile.GroupIndex = 1;
            btnTabProfile.Location = new Point(228, 33);
            btnTabProfile.MinimumSize = new Size(180, 33);
            btnTabProfile.Name = "btnTabProfile";
            btnTabProfile.Size = new Size(180, 33);
            btnTabProfile.TabStop = false;
            btnTabProfile.Text = "Personal Profile";
            // 
            // btnTabChangepassword
            // 
            btnTabChangepassword.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnTabChangepassword.BackgroundSkin = "ButtonProfileTab";
            btnTabChangepassword.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnTabChangepassword.GroupIndex = 1;
            btnTabChangepassword.Location = new Point(407, 33);
            btnTabChangepassword.MinimumSize = new Size(180, 33);
            btnTabChangepassword.Name = "btnTabChangepassword";
            btnTabChangepassword.Size = new Size(180, 33);
            btnTabChangepassword.TabStop = false;
            btnTabChangepassword.Text = "Change Password";
            btnTabChangepassword.Click += new System.EventHandler(btnTabChangepassword_Click);
            // 
            // EditProfilePage
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            GControls.Add(btnSave);
            GControls.Add(lbEmailIntroduce);
            GControls.Add(lbEmail);
            GControls.Add(lbNickName);
            GControls.Add(tbNickName);
            GControls.Add(lbNickNameDescn);
            GControls.Add(lbFirstName);
            GControls.Add(tbFirstName);
            GControls.Add(lbFirstNameDescn);
            GControls.Add(lbLastName);
            GControls.Add(tbLastName);
            GControls.Add(lbLastNameDescn);
            GControls.Add(lbErrorNickName);
            GControls.Add(lbErrMsg);
            GControls.Add(btnCancel);
            GControls.Add(btnTabProfile);
            GControls.Add(btnTabChangepassword);
            Name = "EditProfilePage";
            Size = new Size(814, 504);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private GButton btnSave;
        private GLabel lbEmailIntroduce;
        private GLabel lbEmail;
        private GLabel lbNickName;
        private GLabel lbFirstName;
        private GLabel lbLastName;
        private GTextBox tbNickName;
        private GTextBox tbFirstName;
        private GTextBox tbLastName;
        private GLabel lbNickNameDescn;
        private GLabel lbFirstNameDescn;
        private GLabel lbLastNameDescn;
        private GLabel lbErrorNickName;
        private GLabel lbErrMsg;
        private GButton btnCancel;
        private GButton btnTabProfile;
        private GButton btnTabChangepassword;
    }
}
