using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;
using WUL.Ctrls;

namespace Syromex.AppFramework.Foundation
{
    /// <summary>
    /// The shop page of the PurchaseForm: the product's purchase points (the requested ids, or all
    /// paid ones when none is given), the selected point's details, an optional sign-in link and
    /// the Buy button, which creates an order and hands it to the form's web checkout.
    /// </summary>
    [ToolboxItem(false)]
    public partial class PurchaseFeaturePage : GUserControl
    {
        IProduction production;
        string purchaseId;
        IInAppPurchase selectedPoint;

        public PurchaseFeaturePage(IProduction production, string purchaseId)
        {
            InitializeComponent();
            this.production = production;
            this.purchaseId = purchaseId ?? string.Empty;
            imgProduct.SkinName = string.Empty;
            LoadImageTask.Load(imgProduct, production.PictureUrl);
        }

        internal bool ShowLinkSignin
        {
            set { linkSignin.Visible = value; }
        }

        protected override void OnLanguageChanged(EventArgs args)
        {
            base.OnLanguageChanged(args);
            btnBuy.Text = Languages.INF_BUY;
            linkSignin.Text = "<a>" + Languages.INF_SIGNIN + "</a>";
            lbEmpty.Text = Languages.License_NoLicenseToBuy;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadPurchasePoint();
        }

        /// <summary>
        /// Reloads the purchase points of the product (and of the ids the form holds now, which a
        /// "waf://buy" link may have changed) and shows them once loaded. A failed load with
        /// nothing to show opens the form's error page, whose retry comes back here.
        /// </summary>
        internal void LoadPurchasePoint()
        {
            PurchaseForm form = PurchaseForm;
            if (form != null)
            {
                if (!string.IsNullOrEmpty(form.productionId) && !string.Equals(form.productionId, production.Id, StringComparison.OrdinalIgnoreCase))
                {
                    IProduction other = ServicesCenter.GetProduction(form.productionId);
                    if (other != null)
                    {
                        production = other;
                        LoadImageTask.Load(imgProduct, production.PictureUrl);
                    }
                }
                if (form.purchaseIds != null)
                {
                    purchaseId = string.Join(",", form.purchaseIds);
                }
                form.IsLoading = true;
            }
            FillPurchasePoints();

            IAsyncTask task = production.InAppPurchases.Load(SyncLoadKind.Default);
            if (task != null)
            {
                task.Completed += new AsyncTaskCompletedEventHandler(task_LoadCompleted);
            }
            else if (form != null)
            {
                form.IsLoading = false;
            }
        }

        void task_LoadCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            if (!IsDisposed && !Disposing)
            {
                this.SafeInvoke(new AsyncTaskCompletedEventHandler(OnSafeLoadCompleted), sender, e);
            }
        }

        void OnSafeLoadCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            PurchaseForm form = PurchaseForm;
            if (form != null)
            {
                form.IsLoading = false;
            }
            FillPurchasePoints();
            if (e.Status != TaskCompletedStatus.Success && listPoints.Controls.Count == 0 && form != null)
            {
                form.ShowError(e.ErrorCode, e.ErrorText);
            }
        }

        /// <summary>
        /// The requested points in the order of the ids, or every paid point of the product when
        /// no id is given. Ids the product does not list are skipped.
        /// </summary>
        List<IInAppPurchase> GetPurchasePoints()
        {
            List<IInAppPurchase> points = new List<IInAppPurchase>();
            IInAppPurchaseCollection purchases = production.InAppPurchases;
            foreach (string id in purchaseId.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                IInAppPurchase point = purchases.Find(id.Trim());
                if (point != null && !points.Contains(point))
                {
                    points.Add(point);
                }
            }
            if (points.Count == 0 && purchaseId.Trim().Length == 0)
            {
                foreach (IInAppPurchase point in purchases)
                {
                    if (!point.IsFree)
                    {
                        points.Add(point);
                    }
                }
            }
            return points;
        }

        /// <summary>
        /// Rebuilds the list of points, keeping the selection when that point is still listed;
        /// otherwise the first point is selected.
        /// </summary>
        void FillPurchasePoints()
        {
            lbProduction.Text = production.Name;
            lbProductionDesc.Text = production.Description;

            List<IInAppPurchase> points = GetPurchasePoints();
            string selectedId = selectedPoint != null ? selectedPoint.Id : null;
            listPoints.SuspendLayout();
            try
            {
                while (listPoints.Controls.Count > 0)
                {
                    Control old = listPoints.Controls[0];
                    listPoints.Controls.RemoveAt(0);
                    old.Dispose();
                }
                GButton selectButton = null;
                foreach (IInAppPurchase point in points)
                {
                    GButton button = new GButton();
                    button.AutoCheck = true;
                    button.GroupIndex = 1;
                    button.BackgroundSkin = "ButtonLicenseNav";
                    button.Font = new Font("Tahoma", 9F);
                    button.Margin = new Padding(0, 0, 0, 6);
                    button.Size = new Size(listPoints.ClientSize.Width - SystemInformation.VerticalScrollBarWidth, 36);
                    button.Text = point.Name;
                    button.TextAlign = ContentAlignment.MiddleLeft;
                    button.Tag = point;
                    button.Click += new EventHandler(btnPoint_Click);
                    listPoints.Controls.Add(button);
                    if (selectButton == null || point.Id == selectedId)
                    {
                        selectButton = button;
                    }
                }
                SelectPoint(selectButton);
            }
            finally
            {
                listPoints.ResumeLayout();
            }
        }

        void SelectPoint(GButton button)
        {
            foreach (Control control in listPoints.Controls)
            {
                GButton other = control as GButton;
                if (other != null)
                {
                    other.Checked = other == button;
                }
            }

            selectedPoint = button == null ? null : (IInAppPurchase)button.Tag;
            bool hasPoint = selectedPoint != null;
            imgIcon.Visible = lbName.Visible = lbDescription.Visible = hasPoint;
            lbEmpty.Visible = !hasPoint;
            btnBuy.Enabled = hasPoint;
            if (hasPoint)
            {
                lbName.Text = selectedPoint.Name;
                lbDescription.Text = selectedPoint.Description;
                imgIcon.SkinName = string.Empty;
                LoadImageTask.Load(imgIcon, selectedPoint.PictureUrl);
            }
        }

        private void btnPoint_Click(object sender, EventArgs e)
        {
            SelectPoint(sender as GButton);
        }

        /// <summary>
        /// Creates the order for the selected point; onCompleted gets Result = the IBuyOrder.
        /// </summary>
        internal void Buy(AsyncTaskCompletedEventHandler onCompleted, PayWay payWay, object userState)
        {
            IAsyncTask task = MemberServices.Instance.CreateOrder(selectedPoint, userState);
            task.Completed += onCompleted;
        }

        private void btnBuy_Click(object sender, EventArgs e)
        {
            // An order is the member's: one who is not signed in is asked to sign in first.
            if (selectedPoint == null || !PurchaseForm.CheckUserIsLogin(LoginFormPage.Login))
                return;

            // Disabled until the order comes back, so a second click cannot create another order.
            btnBuy.Enabled = false;
            PurchaseForm.IsLoading = true;
            Buy(new AsyncTaskCompletedEventHandler(OnBuyCompleted), PayWay.Cart, selectedPoint);
        }

        void OnBuyCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            if (!IsDisposed && !Disposing)
            {
                this.SafeInvoke(new AsyncTaskCompletedEventHandler(OnSafeBuyCompleted), sender, e);
            }
        }

        void OnSafeBuyCompleted(object sender, AsyncTaskCompletedEventArgs e)
        {
            PurchaseForm form = PurchaseForm;
            btnBuy.Enabled = selectedPoint != null;
            form.IsLoading = false;
            IBuyOrder order = e.Result as IBuyOrder;
            if (e.Status == TaskCompletedStatus.Success && order != null)
            {
                // The checkout page opens inside the form; the result page follows the order.
                PurchaseFormPage entrance = form.page;
                form.Navigate(order, null, e.UserState as IInAppPurchase, PayWay.Cart, entrance.ToString());
            }
            else
            {
                form.ShowError(e.ErrorCode, e.ErrorText);
            }
        }

        private void linkSignin_LinkClicked(object sender, GLinkLabelLinkClickedEventArgs e)
        {
            // A successful sign-in reaches the form through MemberStatusChanged, which hides this
            // link and rechecks the licences.
            PurchaseForm.CheckUserIsLogin(LoginFormPage.Login);
        }

        PurchaseForm PurchaseForm
        {
            get { return FindForm() as PurchaseForm; }
        }
    }
}
