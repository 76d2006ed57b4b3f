/*
 * Row control for one in-app purchase license, showing its name, icon and license text beside a
 * Renew button. Renewing either lets the production show the feature itself or opens a modal
 * PurchaseForm on its feature page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syromex.AppFramework.Foundation;
using WUL.Ctrls;
using WUL.Localization;
using Syromex.AppFramework.Services;
using WUL.Forms;

namespace Syromex.AppFramework.Foundation
{
    [ToolboxItem(false)]
    public partial class InvalidItemControl : GUserControl
    {
        private System.ComponentModel.IContainer components = null;
        private WUL.Ctrls.GImage imgIcon;
        private WUL.Ctrls.GLabel lbTitle;
        private WUL.Ctrls.GLabel linkExpireDate;
        private WUL.Ctrls.GButton btnRenew;

        public InvalidItemControl(IInAppPurchaseLicense license)
        {
            // The controls must exist before the license data is written into them.
            InitializeComponent();
            this.license = license;
            lbTitle.Text = license.IAPInfo.Name;
            LoadImageTask.Load(imgIcon, license.IAPInfo.PictureUrl);
            // Label text and tooltip share one LicenseString, so text cut off by AutoEllipsis can
            // still be read in full.
            linkExpireDate.Text = linkExpireDate.ToolTip = new LicenseString(license).ToString();
        }

        protected override void OnLanguageChanged(EventArgs args)
        {
            base.OnLanguageChanged(args);
            // Reapplied on each language change so the button follows the current UI language.
            btnRenew.Text = Languages.INF_Renew;
        }

        private void btnRenew_Click(object sender, EventArgs e)
        {
            string productId = string.Empty;
            IProduction production = ServicesCenter.ProductionManager.GetProduction(ProductionCategory.Ws, license.ProductionId);
            productId = license.IAPInfo.Id;
            // The production handles the request only when IsHandleFeatureShowing accepts its id
            // and the current production lists this in-app purchase; otherwise the purchase form
            // opens.
            if (ServicesCenter.IsHandleFeatureShowing(license.ProductionId))
            {
                if (ServicesCenter.CurrenProduction.InAppPurchases.Find(productId) != null)
                {
                    production.OnFeatureShowing(this.ContainerHandle, productId);
                    return;
                }
            }

            // The using block disposes the form once ShowDialog returns.
            using (PurchaseForm frm = new PurchaseForm(production, productId, false, false, null, PurchaseFormPage.FeaturePage))
            {
                frm.owner = new Win32Window(this.FindForm().Handle);
                frm.ShowDialog(this.FindForm());
            }
        }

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
            this.imgIcon = new WUL.Ctrls.GImage();
            this.lbTitle = new WUL.Ctrls.GLabel();
            this.linkExpireDate = new WUL.Ctrls.GLabel();
            this.btnRenew = new WUL.Ctrls.GButton();
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // imgIcon
            // 
            this.imgIcon.ErrorImage = null;
            this.imgIcon.InitialImage = null;
            this.imgIcon.Location = new System.Drawing.Point(3, 16);
            this.imgIcon.Name = "imgIcon";
            this.imgIcon.Size = new System.Drawing.Size(47, 47);
            this.imgIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgIcon.TabIndex = 3;
            // 
            // lbTitle
            // 
            this.lbTitle.AutoEllipsis = true;
            this.lbTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbTitle.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.lbTitle.Location = new System.Drawing.Point(58, 22);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(200, 14);
            this.lbTitle.TabIndex = 4;
            this.lbTitle.Text = "Title";
            // 
            // linkExpireDate
            // 
            this.linkExpireDate.AutoEllipsis = true;
            this.linkExpireDate.Font = new System.Drawing.Font("Tahoma", 8F);
            this.linkExpireDate.ForeColor = System.Drawing.Color.FromArgb(162, 162, 162);
            this.linkExpireDate.Location = new System.Drawing.Point(58, 42);
            this.linkExpireDate.Name = "linkExpireDate";
            this.linkExpireDate.Size = new System.Drawing.Size(278, 50);
            this.linkExpireDate.TabIndex = 5;
            this.linkExpireDate.Text = "ExpireDate";
            // 
            // btnRenew
            // 
            this.btnRenew.AutoSize = true;
            this.btnRenew.BackgroundSkin = "ButtonAccountRed";
            this.btnRenew.Font = new System.Drawing.Font("Tahoma", 7.5F);
            this.btnRenew.Location = new System.Drawing.Point(264, 20);
            this.btnRenew.MinimumSize = new System.Drawing.Size(60, 17);
            this.btnRenew.Name = "btnRenew";
            this.btnRenew.Size = new System.Drawing.Size(60, 17);
            this.btnRenew.Text = "RENEWAL";
            this.btnRenew.Click += new System.EventHandler(this.btnRenew_Click);
            // 
            // InvalidItemControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.GControls.Add(this.linkExpireDate);
            this.GControls.Add(this.lbTitle);
            this.GControls.Add(this.imgIcon);
            this.GControls.Add(this.btnRenew);
            this.Name = "InvalidItemControl";
            this.Size = new System.Drawing.Size(339, 90);
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
