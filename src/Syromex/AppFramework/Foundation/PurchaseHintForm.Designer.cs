using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;

namespace Syromex.AppFramework.Foundation
{
    partial class PurchaseHintForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            imgIcon = new GImage();
            lbTitle = new GLabel();
            lbIntroduce = new GLabel();
            btnBuy = new GButton();
            btnClose = new GButton();
            ((System.ComponentModel.ISupportInitialize)(imgIcon)).BeginInit();
            SuspendLayout();
            // 
            // imgIcon
            // 
            imgIcon.ErrorImage = null;
            imgIcon.InitialImage = null;
            imgIcon.Location = new Point(24, 24);
            imgIcon.Name = "imgIcon";
            imgIcon.Size = new Size(47, 47);
            imgIcon.SizeMode = PictureBoxSizeMode.Zoom;
            imgIcon.SkinName = "ImageInfo";
            // 
            // lbTitle
            // 
            lbTitle.AutoEllipsis = true;
            lbTitle.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            lbTitle.ForeColor = Color.FromArgb(69, 69, 69);
            lbTitle.Location = new Point(84, 26);
            lbTitle.Name = "lbTitle";
            lbTitle.Size = new Size(330, 17);
            lbTitle.Text = "Title";
            // 
            // lbIntroduce
            // 
            lbIntroduce.AutoHeight = true;
            lbIntroduce.Font = new Font("Tahoma", 9F);
            lbIntroduce.ForeColor = Color.FromArgb(69, 69, 69);
            lbIntroduce.Location = new Point(84, 52);
            lbIntroduce.Name = "lbIntroduce";
            lbIntroduce.Size = new Size(330, 42);
            lbIntroduce.Text = "You can only use partial features.To get the full version, please order it in the network connection state.";
            // 
            // btnBuy
            // 
            btnBuy.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnBuy.BackgroundSkin = "ButtonBigRed";
            btnBuy.Font = new Font("Tahoma", 10F);
            btnBuy.Location = new Point(196, 124);
            btnBuy.MinimumSize = new Size(100, 27);
            btnBuy.Name = "btnBuy";
            btnBuy.Size = new Size(100, 27);
            btnBuy.TabIndex = 1;
            btnBuy.Text = "Buy";
            btnBuy.Click += new System.EventHandler(btnBuy_Click);
            // 
            // btnClose
            // 
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.BackgroundSkin = "ButtonBigWhite";
            btnClose.Font = new Font("Tahoma", 10F);
            btnClose.Location = new Point(306, 124);
            btnClose.MinimumSize = new Size(100, 27);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(100, 27);
            btnClose.TabIndex = 2;
            btnClose.Text = "Close";
            btnClose.Click += new System.EventHandler(btnClose_Click);
            // 
            // PurchaseHintForm
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            CancelButton = btnClose;
            ClientSize = new Size(430, 170);
            Font = new Font("Tahoma", 9F);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            GControls.Add(imgIcon);
            GControls.Add(lbTitle);
            GControls.Add(lbIntroduce);
            GControls.Add(btnBuy);
            GControls.Add(btnClose);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PurchaseHintForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            SkinName = "NSkinForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Information";
            ((System.ComponentModel.ISupportInitialize)(imgIcon)).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private GImage imgIcon;
        private GLabel lbTitle;
        private GLabel lbIntroduce;
        private GButton btnBuy;
        private GButton btnClose;
    }
}
