using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;

namespace Syromex.AppFramework.Foundation
{
    partial class TrialItemControl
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
            imgIcon = new GImage();
            lbTitle = new GLabel();
            lbDescription = new GLabel();
            btnBuy = new GButton();
            ((System.ComponentModel.ISupportInitialize)(imgIcon)).BeginInit();
            SuspendLayout();
            // 
            // imgIcon
            // 
            imgIcon.ErrorImage = null;
            imgIcon.InitialImage = null;
            imgIcon.Location = new Point(3, 16);
            imgIcon.Name = "imgIcon";
            imgIcon.Size = new Size(47, 47);
            imgIcon.SizeMode = PictureBoxSizeMode.Zoom;
            imgIcon.TabIndex = 3;
            // 
            // lbTitle
            // 
            lbTitle.AutoEllipsis = true;
            lbTitle.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            lbTitle.ForeColor = Color.FromArgb(69, 69, 69);
            lbTitle.Location = new Point(58, 22);
            lbTitle.Name = "lbTitle";
            lbTitle.Size = new Size(200, 14);
            lbTitle.TabIndex = 4;
            lbTitle.Text = "Title";
            // 
            // lbDescription
            // 
            lbDescription.AutoEllipsis = true;
            lbDescription.Font = new Font("Tahoma", 8F);
            lbDescription.ForeColor = Color.FromArgb(162, 162, 162);
            lbDescription.Location = new Point(58, 42);
            lbDescription.Name = "lbDescription";
            lbDescription.Size = new Size(278, 42);
            lbDescription.TabIndex = 5;
            lbDescription.Text = "Description";
            // 
            // btnBuy
            // 
            btnBuy.AutoSize = true;
            btnBuy.BackgroundSkin = "ButtonAccountRed";
            btnBuy.Font = new Font("Tahoma", 7.5F);
            btnBuy.Location = new Point(264, 20);
            btnBuy.MinimumSize = new Size(60, 17);
            btnBuy.Name = "btnBuy";
            btnBuy.Size = new Size(60, 17);
            btnBuy.TabIndex = 1;
            btnBuy.Text = "BUY";
            btnBuy.Click += new System.EventHandler(btnBuy_Click);
            // 
            // TrialItemControl
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            GControls.Add(lbDescription);
            GControls.Add(lbTitle);
            GControls.Add(imgIcon);
            GControls.Add(btnBuy);
            Name = "TrialItemControl";
            Size = new Size(339, 90);
            ((System.ComponentModel.ISupportInitialize)(imgIcon)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private GImage imgIcon;
        private GLabel lbTitle;
        private GLabel lbDescription;
        private GButton btnBuy;
    }
}
