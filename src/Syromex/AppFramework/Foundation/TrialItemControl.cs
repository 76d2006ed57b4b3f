using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syromex.AppFramework.Services;
using WUL.Ctrls;

namespace Syromex.AppFramework.Foundation
{
    /// <summary>
    /// A row of the trial tab: an in-app purchase the member does not own yet, with a Buy button.
    /// </summary>
    [ToolboxItem(false)]
    public partial class TrialItemControl : GUserControl
    {
        private IInAppPurchase inAppPurchase;

        public TrialItemControl(IInAppPurchase inAppPurchase)
        {
            InitializeComponent();
            this.inAppPurchase = inAppPurchase;
            lbTitle.Text = inAppPurchase.Name;
            LoadImageTask.Load(imgIcon, inAppPurchase.PictureUrl);
            // The label and its tooltip both show the description, so text cut off by
            // AutoEllipsis can still be read in the tooltip.
            lbDescription.Text = lbDescription.ToolTip = inAppPurchase.Description;
        }

        protected override void OnLanguageChanged(EventArgs args)
        {
            base.OnLanguageChanged(args);
            btnBuy.Text = Languages.INF_BUY;
        }

        private void btnBuy_Click(object sender, EventArgs e)
        {
            IProduction production = inAppPurchase.OwnerProduction;
            string purchaseId = inAppPurchase.Id;
            // The production shows its own purchase page only when it handles feature showing and
            // the current production lists this in-app purchase. Otherwise a modal PurchaseForm
            // opens on the feature page, owned by this control's form.
            if (ServicesCenter.IsHandleFeatureShowing(production.Id))
            {
                if (ServicesCenter.CurrenProduction != null && ServicesCenter.CurrenProduction.InAppPurchases.Find(purchaseId) != null)
                {
                    production.OnFeatureShowing(this.ContainerHandle, purchaseId);
                    return;
                }
            }

            using (PurchaseForm frm = new PurchaseForm(production, purchaseId, false, false, null, PurchaseFormPage.FeaturePage))
            {
                frm.owner = new Win32Window(this.FindForm().Handle);
                frm.ShowDialog(this.FindForm());
            }
        }
    }
}
