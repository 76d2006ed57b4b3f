using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;
using WUL.Ctrls;

namespace Syromex.AppFramework.Foundation
{
    /// <summary>
    /// A modeless hint that the product runs with partial features only, with a Buy button that
    /// opens the PurchaseForm. At most one hint lives per product and purchase.
    /// </summary>
    public partial class PurchaseHintForm : GHostForm
    {
        /// <summary>
        /// The open hints by product and purchase id; only touched on the UI thread.
        /// </summary>
        static Dictionary<string, PurchaseHintForm> forms = new Dictionary<string, PurchaseHintForm>();

        IProduction production;
        string purchaseId;
        string key;
        IWin32Window owner;

        static string GetKey(IProduction production, string purchaseId)
        {
            return (production == null ? string.Empty : production.Id) + "|" + (purchaseId ?? string.Empty);
        }

        /// <summary>
        /// Shows the hint for this product and purchase, or brings the one already open to the
        /// front.
        /// </summary>
        public static void ShowSingleForm(IProduction production, string purchaseId, IWin32Window owner)
        {
            PurchaseHintForm form;
            if (forms.TryGetValue(GetKey(production, purchaseId), out form) && !form.IsDisposed && !form.Disposing)
            {
                form.Activate();
                return;
            }
            form = new PurchaseHintForm(production, purchaseId, owner);
            forms[form.key] = form;
            form.Show(owner);
        }

        /// <summary>
        /// Closes the hint for this product and purchase, if one is open.
        /// </summary>
        public static void CloseForm(IProduction production, string purchaseId)
        {
            PurchaseHintForm form;
            if (forms.TryGetValue(GetKey(production, purchaseId), out form))
            {
                forms.Remove(form.key);
                if (!form.IsDisposed && !form.Disposing)
                {
                    form.Close();
                }
            }
        }

        PurchaseHintForm(IProduction production, string purchaseId, IWin32Window owner)
        {
            InitializeComponent();
            this.production = production;
            this.purchaseId = purchaseId;
            this.owner = owner;
            this.key = GetKey(production, purchaseId);
            // The window is created first, so a load that completes before Show still reaches
            // the form through SafeInvoke.
            _ = this.Handle;
            LoadPurchase(false);
        }

        protected override void OnLanguageChanged(EventArgs args)
        {
            base.OnLanguageChanged(args);
            this.Text = Languages.INF_Information;
            btnBuy.Text = Languages.INF_BUY;
            btnClose.Text = Languages.INF_Close;
            lbIntroduce.Text = loadError ? Languages.PurchaseHintForm_LoadError : Languages.PurchaseHintForm_lbVersionIntroduce_Trail;
        }

        bool loadError;

        /// <summary>
        /// Fills the title and icon from the purchase. The purchase list is loaded once when the
        /// purchase is not in it yet; when it is still missing, the load error is shown and there
        /// is nothing to buy.
        /// </summary>
        void LoadPurchase(bool loaded)
        {
            if (production == null)
            {
                ShowLoadError();
                return;
            }
            // A comma list of ids is allowed, as in PurchaseForm; the first id is the one shown.
            string firstId = (purchaseId ?? string.Empty).Split(',')[0];
            IInAppPurchase purchase = production.InAppPurchases.Find(firstId);
            if (purchase != null)
            {
                lbTitle.Text = purchase.Name;
                LoadImageTask.Load(imgIcon, purchase.PictureUrl);
                lbIntroduce.Text = Languages.PurchaseHintForm_lbVersionIntroduce_Trail;
                btnBuy.Visible = true;
            }
            else if (!loaded)
            {
                lbTitle.Text = production.Name;
                btnBuy.Visible = false;
                IAsyncTask task = production.InAppPurchases.Load(SyncLoadKind.Default);
                if (task != null)
                {
                    task.Completed += new AsyncTaskCompletedEventHandler(task_Completed);
                }
                else
                {
                    ShowLoadError();
                }
            }
            else
            {
                ShowLoadError();
            }
        }

        void ShowLoadError()
        {
            loadError = true;
            if (production != null)
            {
                lbTitle.Text = production.Name;
            }
            lbIntroduce.Text = Languages.PurchaseHintForm_LoadError;
            btnBuy.Visible = false;
        }

        void task_Completed(object sender, AsyncTaskCompletedEventArgs e)
        {
            if (!IsDisposed && !Disposing)
            {
                SafeInvoke(new AsyncTaskCompletedEventHandler(OnSafeCompleted), sender, e);
            }
        }

        void OnSafeCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            LoadPurchase(true);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Only this instance's entry is removed; a newer hint for the same key stays.
            PurchaseHintForm form;
            if (forms.TryGetValue(key, out form) && form == this)
            {
                forms.Remove(key);
            }
            base.OnFormClosed(e);
        }

        private void btnBuy_Click(object sender, EventArgs e)
        {
            // The hint closes first; the PurchaseForm is then owned by the product window.
            IProduction production = this.production;
            string purchaseId = this.purchaseId;
            IWin32Window owner = this.owner;
            this.Close();

            using (PurchaseForm frm = new PurchaseForm(production, purchaseId))
            {
                if (owner != null)
                {
                    frm.owner = new Win32Window(owner.Handle);
                }
                frm.ShowDialog(owner);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
