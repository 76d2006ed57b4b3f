/*
 * Shows one in-app purchase license as a row containing the item's name, its icon, the license
 * text, and a Stop Renew button that opens a page for ending the subscription. The constructor
 * decides once whether the button is shown and keeps the matching purchase, which the click
 * handler later uses to choose the page address.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WUL.Ctrls;
using WUL.Localization;

using Syromex.AppFramework.Services;

namespace Syromex.AppFramework.Foundation
{
    /// <summary>
    /// Summary description for ValidItemControl.
    /// </summary>
    [ToolboxItem(false)]
    public partial class ValidItemControl : GUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GImage imgIcon;
        private GLabel lbTitle;
        private GLabel linkExpireDate;
        private GButton btnStopRenew;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            this.imgIcon = new WUL.Ctrls.GImage();
            this.lbTitle = new WUL.Ctrls.GLabel();
            this.linkExpireDate = new WUL.Ctrls.GLabel();
            this.btnStopRenew = new WUL.Ctrls.GButton();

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
            // 
            // lbTitle
            // 
            this.lbTitle.AutoEllipsis = true;
            this.lbTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(69)), ((System.Byte)(69)), ((System.Byte)(69)));

            this.lbTitle.Location = new System.Drawing.Point(58, 22);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(278, 14);
            this.lbTitle.TabIndex = 1;
            this.lbTitle.Text = "Title";
            // 
            // linkExpireDate
            // 
            this.linkExpireDate.AutoEllipsis = true;
            this.linkExpireDate.Font = new System.Drawing.Font("Tahoma", 8F);
            this.linkExpireDate.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(162)), ((System.Byte)(162)), ((System.Byte)(162)));

            this.linkExpireDate.Location = new System.Drawing.Point(58, 42);
            this.linkExpireDate.Name = "linkExpireDate";
            this.linkExpireDate.Size = new System.Drawing.Size(278, 50);
            this.linkExpireDate.TabIndex = 2;
            this.linkExpireDate.Text = "ExpireDate";
            // 
            // btnStopRenew
            // 
            this.btnStopRenew.AutoSize = true;
            this.btnStopRenew.BackgroundSkin = "ButtonBigBlue";
            this.btnStopRenew.Font = new System.Drawing.Font("Tahoma", 8F);

            this.btnStopRenew.Location = new System.Drawing.Point(254, 42);
            this.btnStopRenew.MinimumSize = new System.Drawing.Size(80, 23);
            this.btnStopRenew.Name = "btnStopRenew";
            this.btnStopRenew.Size = new System.Drawing.Size(80, 23);
            this.btnStopRenew.Text = "Stop Renew";
            this.btnStopRenew.Click += btnStopRenew_Click;
            // 
            // ValidItemControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.GControls.Add(this.imgIcon);
            this.GControls.Add(this.lbTitle);
            this.GControls.Add(this.linkExpireDate);
            this.GControls.Add(this.btnStopRenew);
            this.Name = "ValidItemControl";
            this.Size = new System.Drawing.Size(339, 90);

            ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).EndInit();

            this.ResumeLayout(false);
        }



        #endregion


        public ValidItemControl(IInAppPurchaseLicense license)
        {
            InitializeComponent();

            this.license = license;
            lbTitle.Text = license.IAPInfo.Name;
            LoadImageTask.Load(imgIcon, license.IAPInfo.PictureUrl);
            // The same license text serves as both the label and its tooltip, so text cut off by
            // the ellipsis can still be read in full.
            linkExpireDate.Text = linkExpireDate.ToolTip = new LicenseString(license).ToString();

            // OEM licenses never show the button, and neither do licenses whose expiry is less
            // than a day before DateTime.MaxValue; for example, an ExpireDate of DateTime.MaxValue
            // gives 0 days.
            if ((license.LicenseType == LicenseType.OEM) || ((DateTime.MaxValue - license.ExpireDate).Days < 1))
            {
                btnStopRenew.Visible = false;
            }
            else
            {
                // The purchase is looked up only when the license belongs to the current
                // production; otherwise purchase stays unset and the button is hidden.
                if (String.Compare(ServicesCenter.CurrenProductionId, license.ProductionId) == 0 && ServicesCenter.CurrenProduction != null)
                {
                    purchase = ServicesCenter.CurrenProduction.InAppPurchases.Find(license.IAPInfo.Id);
                }
                if (purchase != null && purchase.IsShowStopRenew)
                {
                    btnStopRenew.Visible = true;
                }
                else
                {
                    btnStopRenew.Visible = false;
                }
            }
        }

        protected override void OnLanguageChanged(EventArgs args)
        {
            base.OnLanguageChanged(args);
            // Only these five languages get a translated button caption, and the others keep the
            // designer text; the tooltip is translated for every language.
            if (String.Compare(ML.ActiveLanguageId, "ar-SA") == 0
                || String.Compare(ML.ActiveLanguageId, "zh-CN") == 0
                || String.Compare(ML.ActiveLanguageId, "zh-TW") == 0
                || String.Compare(ML.ActiveLanguageId, "de-DE") == 0
                || String.Compare(ML.ActiveLanguageId, "ja-JP") == 0)
            {
                btnStopRenew.Text = ML.GetText("INF_btnStopRenew", "Stop Renew");
            }
            btnStopRenew.ToolTip = ML.GetText("INF_btnStopRenew", "Stop Renew");
        }

        private void btnStopRenew_Click(object sender, EventArgs e)
        {
            string url = "http://support.vendor.example/cancel_subscription.html";
            // A fixed support page is used unless the purchase supplies its own non-empty address.
            if (purchase != null && !String.IsNullOrEmpty(purchase.StopRenewUrl))
            {
                url = purchase.StopRenewUrl;
            }
            System.Windows.Forms.WBHelper.OpenUrl(url, true);
        }
    }
}
