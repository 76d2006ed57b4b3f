/*
 * A list row that shows either a purchased license or a purchasable in-app item, depending on
 * which constructor built it. OnLoad calls LoadAppPurchase, which fills the title, places a status
 * badge just right of the title, and fills the detail line and the pay button. It uses the
 * Purchased, UsedTimes, RemainingTimes, Unit, ExpireDate and License helper properties, which read
 * the license field. Clicking the button takes the production and purchase id from whichever
 * source is set, then either hands off to the production's own feature-showing handler or opens a
 * modal PurchaseForm.
 */
using System;

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Syromex.AppFramework.Common;
using Syromex.AppFramework.Configuration;
using Syromex.AppFramework.Services;

using WUL.Ctrls;


namespace Syromex.AppFramework.Foundation
{
    [ToolboxItem( true )]
    public partial class LicenseListItem : GCustomListItem
    {
        /// <summary>
        /// Read once from ServicesCenter.CurrenProductionId; btnPay_Click uses it to ask whether
        /// that production shows its own purchase page.
        /// </summary>
        string productId;

        private System.ComponentModel.IContainer components;
        private WUL.Ctrls.GLabel lbTitle;
        private WUL.Ctrls.GButton btnPay;
        private WUL.Ctrls.GLabel linkExpireDate;
        private WUL.Ctrls.GSkinLabel linkLicense;
        private WUL.Ctrls.GImage imgLine;

        /// <summary>
        /// License mode: LoadAppPurchase shows status, counts and expiry, and the button offers
        /// renewal or is hidden when the license checks OK.
        /// </summary>
        public LicenseListItem(IInAppPurchaseLicense license )
        {
            productId = ServicesCenter.CurrenProductionId;

            this.license = license;

            InitializeComponent();
        }

        /// <summary>
        /// Purchase mode: the badge skin is set after InitializeComponent, and the badge text later
        /// comes from License, which returns the trial text when license is null.
        /// </summary>
        public LicenseListItem(IInAppPurchase inAppPurchase)
        {
            productId = ServicesCenter.CurrenProductionId;

            this.inAppPurchase = inAppPurchase;

            InitializeComponent();
            // =============badge新增license图片==============
            linkLicense.BackgroundSkin = "ImageLicense(2)";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadAppPurchase();
        }
        internal void HideSplitLine()
        {
            this.imgLine.Hide();
        }

        void btnPay_Click( object sender, EventArgs e )
        {
            string inAppPurchaseId = string.Empty;

            IProduction production = null;
            // The constructors set only one of license or inAppPurchase. License mode looks the
            // production up by its id; purchase mode uses the item's owner production.
            if( license != null )
            {
                // 开始支付
                production = ServicesCenter.ProductionManager.GetProduction( ProductionCategory.Ws, license.ProductionId );
                inAppPurchaseId = license.IAPInfo.Id;
            }
            else
            {
                production = inAppPurchase.OwnerProduction;
                inAppPurchaseId = inAppPurchase.Id;
            }

            // 添加DIY打开windows购买页面
            if( ServicesCenter.IsHandleFeatureShowing(productId) && ServicesCenter.CurrenProduction.InAppPurchases.Find(inAppPurchaseId) != null)
            {
                // The hand-off is used only when the production handles feature showing and the
                // current production lists this purchase id; otherwise the built-in dialog opens.
                production.OnFeatureShowing( ContainerHandle , inAppPurchaseId);
            }
            else
            {
                // Shown modally over this row's form and disposed when it closes; the owner is
                // given both as a Win32Window wrapper and as the ShowDialog argument.
                using( PurchaseForm pay = new PurchaseForm( production, inAppPurchaseId, false, false, null, PurchaseFormPage.FeaturePage ) )
                {
                    pay.owner = new Win32Window( FindForm().Handle );
                    pay.ShowDialog( FindForm() );
                }
            }
        }

        void LoadAppPurchase()
        {
            // 如果是Lisence, 则显示购买过的信息
            if( license != null )
            {
                // The tooltip holds the full name because lbTitle uses AutoEllipsis within its
                // 330-pixel maximum width.
                lbTitle.Text = lbTitle.ToolTip = license.IAPInfo.Name;

                Point labTitlePoint = new Point();
                // When the title has reached its maximum width, the badge moves 6 pixels left over
                // the title's right edge; otherwise it sits 5 pixels to the right. For example, a
                // title at X 26 with width 100 puts the badge at X 131.
                var subs = lbTitle.Width == lbTitle.MaximumSize.Width ? -6: 5 ;

                labTitlePoint.X = lbTitle.Location.X + lbTitle.Size.Width + subs;
                labTitlePoint.Y = lbTitle.Location.Y +2;
                linkLicense.Location = labTitlePoint;

                // ================badge 授权空出小灰"授权"=================
                if (license.Check(null) == AuthorizationStatus.OK)
                {
                    // For a valid license the button is hidden, so the Install text and white skin
                    // matter only if something shows it again.
                    linkLicense.BackgroundSkin = "ImageLicense(0)";
                    btnPay.BackgroundSkin = "ButtonBigWhite";
                    btnPay.Text = Languages.INF_INSTALL;
                    btnPay.Visible = false;
                }
                else
                {
                    // Any status other than OK shows the blue renew button.
                    linkLicense.BackgroundSkin = "ImageLicense(1)";
                    btnPay.BackgroundSkin = "ButtonBigBlue";
                    btnPay.Text = Languages.INF_Renew;
                }

                linkLicense.Text = License;

                // 显示个数信息
                if( license.LicenseType == ServicesConfiguration.NonConsumable )
                {
                    // Non-consumable licenses show only the validity line, since ExpireDate gives
                    // the lifetime text for this type. The early return also skips the shared
                    // LicenseTypeName prefix below and the overlap check at the end of the method.
                    linkExpireDate.Text = ExpireDate;
                    //本身是否含有LicenseTypeName属性，具体结合Shop获取该商品
                    //可用的授权描述文本，如：高级ino分身、高级手机转移，叠加显示在上述数字前面
                    if(!string.IsNullOrEmpty(license.LicenseTypeName))
                    	linkExpireDate.Text = license.LicenseTypeName + "  " + linkExpireDate.Text;
                    return;
                }

                // Every type except Limitless_Days gets two lines: expiry, then purchased, used
                // and remaining counts with the unit. Limitless_Days shows only the expiry when it
                // is a real date, or remaining days plus expiry when the date is DateTime.MinValue
                // or MaxValue.
                if( license.LicenseType != ServicesConfiguration.Limitless_Days )
                {
                    // 极光设备授权相关属性填入
                    if( license.LicenseType == ServicesConfiguration.Limitless_Devices )
                    {
                        // For device licenses, the used device names go into the tooltip,
                        // comma-joined, only when there is at least one.
                        if( license.UsedDevices != null && license.UsedDevices.Length > 0 )
                            linkExpireDate.ToolTip = string.Join( ",", license.UsedDevices );
                    }

                    linkExpireDate.Text = string.Format( "{0} \r\n{1} | {2} | {3}", ExpireDate, Purchased, UsedTimes, RemainingTimes );
                }
                else if( (license.ExpireDate != DateTime.MinValue) && (license.ExpireDate != DateTime.MaxValue) )
                    linkExpireDate.Text = ExpireDate;
                else
                    linkExpireDate.Text = string.Format( "{0} {1}", RemainingTimes, ExpireDate );
                
                //本身是否含有LicenseTypeName属性，具体结合Shop获取该商品
                //可用的授权描述文本，如：高级ino分身、高级手机转移，叠加显示在上述数字前面
                if(!string.IsNullOrEmpty(license.LicenseTypeName))
                	linkExpireDate.Text = license.LicenseTypeName + "  " + linkExpireDate.Text;
            }
            else if( inAppPurchase != null )
            {
                // 如果是产品项目,则显示产品信息
                lbTitle.Text = lbTitle.ToolTip = inAppPurchase.Name;

                // Purchase mode always shows a red Buy button, and the detail line shows the
                // item's description.
                btnPay.BackgroundSkin = "ButtonBigRed";
                btnPay.Text = Languages.INF_BUY;

                Point linkLicensePoint = new Point();
                // Uses the same badge offset rule as license mode: -6 when the title is at its
                // maximum width, otherwise +5.
                var subs = lbTitle.Width == lbTitle.MaximumSize.Width ? -6: 5;

                linkLicensePoint.X = lbTitle.Location.X + lbTitle.Size.Width + subs;
                linkLicensePoint.Y = lbTitle.Location.Y + 2;

                linkLicense.Location = linkLicensePoint;
                linkLicense.Text = License;

                // 显示描述信息
                linkExpireDate.Text = inAppPurchase.Description;
            }
            
            //翻译后的商品名+授权（叠加）遮挡住购买项 
            if (btnPay.Left < linkLicense.Left + linkLicense.Width)
            {
                // Runs when the badge's right edge passes the button's left edge. The title is
                // capped at 488 minus the button and badge widths, and the badge is placed again
                // with the same offset rule. For example, a 70-wide button and a 32-wide badge cap
                // the title at 386 pixels.
                lbTitle.MaximumSize = new System.Drawing.Size(488-(this.btnPay.Width)-this.linkLicense.Width,0);
                Point linkLicensePoint = new Point();
                var subs = lbTitle.Width == lbTitle.MaximumSize.Width ? -6: 5 ;

                linkLicensePoint.X = lbTitle.Location.X + lbTitle.Size.Width + subs;
                linkLicensePoint.Y = lbTitle.Location.Y + 2;

                linkLicense.Location = linkLicensePoint;
            }

        }

        /// <summary>
        /// UsableNumber is shown as the purchased count. These count helpers read license without a
        /// null check, so they hold only in license mode.
        /// </summary>
        string Purchased
        {
            get
            {
                // 购买了 5 次
                int number = license.UsableNumber;
                return string.Format( "{0}: {1} {2}", Languages.INF_Purchased, number, Unit );
            }
        }

        string UsedTimes
        {
            get
            {
                // 已经使用 2 次
                int number = license.UsedNumber;
                return string.Format( "{0}: {1} {2}", Languages.INF_Used, number, Unit );
            }
        }

        /// <summary>
        /// Uses RemainingNumber, replaced by RemainingDays for Limitless_Days, so a license with 30
        /// days left reads 30 with the day unit.
        /// </summary>
        string RemainingTimes
        {
            get
            {
                // 剩余 3 次
                int number = license.RemainingNumber;

                // 剩余 3 天
                if( license.LicenseType == ServicesConfiguration.Limitless_Days)
                    number = license.RemainingDays;

                return string.Format( "{0}: {1} {2}", Languages.INF_Remaining, number, Unit );

            }
        }

        /// <summary>
        /// The default unit is times; Limitless_Days switches it to days and Limitless_Devices to
        /// devices.
        /// </summary>
        string Unit
        {
            get
            {
                // 次数
                string format = Languages.INF_Time;

                // 天数
                if( license.LicenseType == ServicesConfiguration.Limitless_Days )
                    format = Languages.INF_Day;

                else if( license.LicenseType == ServicesConfiguration.Limitless_Devices )
                    format = Languages.INF_Device;

                return format;
            }
        }

        string ExpireDate
        {
            get
            {
                 
                // The lifetime text replaces the date for NonConsumable licenses, or when
                // ExpireDate is less than one whole day before DateTime.MaxValue, the open-ended
                // marker.
                string expirationdate = license.ExpireDate.ToShortDateString();
                
                if(license.LicenseType == ServicesConfiguration.NonConsumable || (DateTime.MaxValue - license.ExpireDate).Days < 1)
                    expirationdate = Languages.INF_LifeTime;
                
                return string.Format( "{0}: {1}", Languages.INF_ValidUntil, expirationdate );
            }
        }

        /// <summary>
        /// Badge text: for a license, valid or invalid from a fresh Check(null) on every read; for
        /// a purchasable item, the trial text.
        /// </summary>
        string License
        {
            // 当前状态 授权 / 试用
            get
            {
                if( license != null )
                {
                    string lic = null;

                    if( license.Check( null ) != AuthorizationStatus.OK )
                        lic =  Languages.LicenseType_Invalid;

                    else
                        lic = Languages.LicenseType_Valid;

                    return lic;
                }
                else
                {
                    return Languages.LicenseType_Trial;
                }
            }
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout. lbTitle's 330 maximum width, its X of 26 and btnPay's X of 454 are the
        /// numbers the placement logic in LoadAppPurchase works against.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbTitle = new WUL.Ctrls.GLabel();
            this.btnPay = new WUL.Ctrls.GButton();
            this.linkExpireDate = new WUL.Ctrls.GLabel();
            this.linkLicense = new WUL.Ctrls.GSkinLabel();
            this.imgLine = new WUL.Ctrls.GImage();
            ((System.ComponentModel.ISupportInitialize)(this.imgLine)).BeginInit();
            this.SuspendLayout();
            // lbTitle
            this.lbTitle.AutoEllipsis = true;
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbTitle.Location = new System.Drawing.Point(26, 27);
            this.lbTitle.MaximumSize = new System.Drawing.Size(330, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(40, 19);
            this.lbTitle.Text = "Title";
            // btnPay
            this.btnPay.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnPay.AutoSize = true;
            this.btnPay.BackgroundSkin = "ButtonBigRed";
            this.btnPay.Font = new System.Drawing.Font("Tahoma", 10F);
            this.btnPay.Location = new System.Drawing.Point(454, 32);
            this.btnPay.MinimumSize = new System.Drawing.Size(70, 25);
            this.btnPay.Name = "btnPay";
            this.btnPay.Size = new System.Drawing.Size(70, 25);
            this.btnPay.TabIndex = 1;
            this.btnPay.Text = "Buy";
            this.btnPay.Click += new System.EventHandler(this.btnPay_Click);
            // linkExpireDate
            this.linkExpireDate.AutoEllipsis = true;
            this.linkExpireDate.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.linkExpireDate.ForeColor = System.Drawing.Color.FromArgb(111, 114, 121);
            this.linkExpireDate.Location = new System.Drawing.Point(26, 53);
            this.linkExpireDate.Name = "linkExpireDate";
            this.linkExpireDate.Size = new System.Drawing.Size(389, 39);
            this.linkExpireDate.Text = "Valid until";
            // linkLicense
            this.linkLicense.AutoSize = true;
            this.linkLicense.BackgroundSkin = "ImageLicense(2)";
            this.linkLicense.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLicense.ForeColor = System.Drawing.Color.FromArgb(111, 114, 121);
            this.linkLicense.Location = new System.Drawing.Point(81, 30);
            this.linkLicense.Name = "linkLicense";
            this.linkLicense.Size = new System.Drawing.Size(32, 14);
            this.linkLicense.TabStop = true;
            this.linkLicense.Text = "Trial";
            // imgLine
            this.imgLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.imgLine.Location = new System.Drawing.Point(0, 94);
            this.imgLine.Name = "imgLine";
            this.imgLine.Size = new System.Drawing.Size(547, 1);
            this.imgLine.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.imgLine.SkinName = "ImageHorizontalLine(0)";
            this.imgLine.TabIndex = 2;
            // LicenseListItem
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Font = new System.Drawing.Font("Tahoma", 8F);
            this.GControls.Add(this.lbTitle);
            this.GControls.Add(this.btnPay);
            this.GControls.Add(this.linkExpireDate);
            this.GControls.Add(this.linkLicense);
            this.GControls.Add(this.imgLine);
            this.Name = "LicenseListItem";
            this.Size = new System.Drawing.Size(547, 95);
            ((System.ComponentModel.ISupportInitialize)(this.imgLine)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }


}
