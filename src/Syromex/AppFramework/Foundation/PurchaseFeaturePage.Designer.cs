using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;

namespace Syromex.AppFramework.Foundation
{
    partial class PurchaseFeaturePage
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
            imgProduct = new GImage();
            lbProduction = new GLabel();
            lbProductionDesc = new GLabel();
            listPoints = new GFlowLayoutPanel();
            imgIcon = new GImage();
            lbName = new GLabel();
            lbDescription = new GLabel();
            lbEmpty = new GLabel();
            linkSignin = new GLinkLabel();
            btnBuy = new GButton();
            ((System.ComponentModel.ISupportInitialize)(imgProduct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(imgIcon)).BeginInit();
            SuspendLayout();
            // 
            // imgProduct
            // 
            imgProduct.ErrorImage = null;
            imgProduct.InitialImage = null;
            imgProduct.Location = new Point(24, 16);
            imgProduct.Name = "imgProduct";
            imgProduct.Size = new Size(64, 64);
            imgProduct.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // lbProduction
            // 
            lbProduction.AutoEllipsis = true;
            lbProduction.Font = new Font("Tahoma", 18F, FontStyle.Regular, GraphicsUnit.Pixel);
            lbProduction.ForeColor = Color.FromArgb(69, 69, 69);
            lbProduction.Location = new Point(100, 20);
            lbProduction.Name = "lbProduction";
            lbProduction.Size = new Size(690, 22);
            lbProduction.Text = "Product";
            // 
            // lbProductionDesc
            // 
            lbProductionDesc.AutoEllipsis = true;
            lbProductionDesc.Font = new Font("Tahoma", 9F);
            lbProductionDesc.ForeColor = Color.FromArgb(162, 162, 162);
            lbProductionDesc.Location = new Point(100, 48);
            lbProductionDesc.Name = "lbProductionDesc";
            lbProductionDesc.Size = new Size(690, 32);
            lbProductionDesc.Text = "Description";
            // 
            // listPoints
            // 
            listPoints.FlowDirection = FlowDirection.TopDown;
            listPoints.Location = new Point(24, 100);
            listPoints.Name = "listPoints";
            listPoints.ScrollBars = GScrollBars.Vertical;
            listPoints.Size = new Size(300, 320);
            listPoints.TabIndex = 1;
            listPoints.TabStop = true;
            listPoints.WrapContents = false;
            // 
            // imgIcon
            // 
            imgIcon.ErrorImage = null;
            imgIcon.InitialImage = null;
            imgIcon.Location = new Point(350, 100);
            imgIcon.Name = "imgIcon";
            imgIcon.Size = new Size(64, 64);
            imgIcon.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // lbName
            // 
            lbName.AutoEllipsis = true;
            lbName.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            lbName.ForeColor = Color.FromArgb(69, 69, 69);
            lbName.Location = new Point(430, 104);
            lbName.Name = "lbName";
            lbName.Size = new Size(360, 17);
            lbName.Text = "Name";
            // 
            // lbDescription
            // 
            lbDescription.AutoHeight = true;
            lbDescription.Font = new Font("Tahoma", 9F);
            lbDescription.ForeColor = Color.FromArgb(162, 162, 162);
            lbDescription.Location = new Point(430, 130);
            lbDescription.MaximumSize = new Size(360, 290);
            lbDescription.Name = "lbDescription";
            lbDescription.Size = new Size(360, 14);
            lbDescription.Text = "Description";
            // 
            // lbEmpty
            // 
            lbEmpty.AutoHeight = true;
            lbEmpty.Font = new Font("Tahoma", 9F);
            lbEmpty.ForeColor = Color.FromArgb(162, 162, 162);
            lbEmpty.Location = new Point(350, 104);
            lbEmpty.Name = "lbEmpty";
            lbEmpty.Size = new Size(440, 14);
            lbEmpty.Text = "please click on Buy Now to enjoy the paid functions.";
            lbEmpty.Visible = false;
            // 
            // linkSignin
            // 
            linkSignin.ActiveLinkColor = Color.FromArgb(0, 157, 223);
            linkSignin.Font = new Font("Tahoma", 9F);
            linkSignin.LinkBehavior = LinkBehavior.NeverUnderline;
            linkSignin.LinkColor = Color.FromArgb(0, 157, 223);
            linkSignin.Location = new Point(24, 452);
            linkSignin.Name = "linkSignin";
            linkSignin.Size = new Size(300, 14);
            linkSignin.TabIndex = 3;
            linkSignin.TabStop = true;
            linkSignin.Text = "<a>Sign in</a>";
            linkSignin.LinkClicked += new GLinkLabelLinkClickedEventHandler(linkSignin_LinkClicked);
            // 
            // btnBuy
            // 
            btnBuy.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnBuy.BackgroundSkin = "ButtonBigRed";
            btnBuy.Font = new Font("Tahoma", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnBuy.Location = new Point(640, 440);
            btnBuy.MinimumSize = new Size(150, 36);
            btnBuy.Name = "btnBuy";
            btnBuy.Size = new Size(150, 36);
            btnBuy.TabIndex = 2;
            btnBuy.Text = "Buy";
            btnBuy.Click += new System.EventHandler(btnBuy_Click);
            // 
            // PurchaseFeaturePage
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.White;
            GControls.Add(imgProduct);
            GControls.Add(lbProduction);
            GControls.Add(lbProductionDesc);
            GControls.Add(listPoints);
            GControls.Add(imgIcon);
            GControls.Add(lbName);
            GControls.Add(lbDescription);
            GControls.Add(lbEmpty);
            GControls.Add(linkSignin);
            GControls.Add(btnBuy);
            Name = "PurchaseFeaturePage";
            Size = new Size(814, 504);
            ((System.ComponentModel.ISupportInitialize)(imgProduct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(imgIcon)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private GImage imgProduct;
        private GLabel lbProduction;
        private GLabel lbProductionDesc;
        private GFlowLayoutPanel listPoints;
        private GImage imgIcon;
        private GLabel lbName;
        private GLabel lbDescription;
        private GLabel lbEmpty;
        private GLinkLabel linkSignin;
        private GButton btnBuy;
    }
}
