/*
 * Shows one order item's name and license, and reveals an install prompt when the item maps to a
 * production that is not installed. Setting OrderItem loads the production list and waits for it.
 * It then matches the item either to an in-app purchase id or, for productions without in-app
 * purchases, by id prefix, and keeps the first match. Clicking Install sets a flag and closes the
 * host form with OK, and Dispose opens the install window for the matched production.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WUL.Ctrls;
using System.ComponentModel;

using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Foundation
{
	[ToolboxItem(true)]
	public partial class OrderItemControl : GCustomListItem
	{
		private IContainer components;
		private GFlowLayoutPanel gFlowLayoutPanel1;
		private GLabel lbFunctionName;
		private GLabel lbLicenseName;
		private GLabel lbInstallIntroduce;
		private GButton btnInstall;
		/// <summary>
		/// Set by btnInstall_Click and read in Dispose to decide whether to open the install
		/// window.
		/// </summary>
		private bool isInsatll;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
			// This runs after base disposal and uses the production stored by the OrderItem
			// setter.
			if( isInsatll ) {
				InstallAppsForm frmInstallApps = new InstallAppsForm( production );
				frmInstallApps.Show();
			}
		}

		private void InitializeComponent()
		{
			this.gFlowLayoutPanel1 = new GFlowLayoutPanel();
			this.lbFunctionName = new GLabel();
			this.lbLicenseName = new GLabel();
			this.lbInstallIntroduce = new GLabel();
			this.btnInstall = new GButton();
			this.gFlowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// gFlowLayoutPanel1
			// 
			this.gFlowLayoutPanel1.AutoScrollMinSize = new Size(0, 20);
			this.gFlowLayoutPanel1.GControls.Add(this.lbFunctionName);
			this.gFlowLayoutPanel1.GControls.Add(this.lbLicenseName);
			this.gFlowLayoutPanel1.Location = new Point(0, 0);
			this.gFlowLayoutPanel1.Name = "gFlowLayoutPanel1";
			this.gFlowLayoutPanel1.Size = new Size(351, 23);
			// 
			// lbFunctionName
			// 
			this.lbFunctionName.AutoSize = true;
			this.lbFunctionName.Font = new Font("Tahoma", 9F, FontStyle.Bold);
			this.lbFunctionName.ForeColor = Color.FromArgb(69, 69, 69);
			this.lbFunctionName.Location = new Point(3, 3);
			this.lbFunctionName.Margin = new Padding(3, 3, 0, 3);
			this.lbFunctionName.Name = "lbFunctionName";
			this.lbFunctionName.Size = new Size(100, 14);
			this.lbFunctionName.Text = "Phone Transfer";
			// 
			// lbLicenseName
			// 
			this.lbLicenseName.AutoSize = true;
			this.lbLicenseName.Font = new Font("Tahoma", 9F);
			this.lbLicenseName.ForeColor = Color.FromArgb(69, 69, 69);
			this.lbLicenseName.Location = new Point(103, 3);
			this.lbLicenseName.Margin = new Padding(0, 3, 3, 3);
			this.lbLicenseName.Name = "lbLicenseName";
			this.lbLicenseName.Size = new Size(121, 14);
			this.lbLicenseName.Text = "- 1 Year Subscription";
			// 
			// lbInstallIntroduce
			// 
			this.lbInstallIntroduce.AutoSize = true;
			this.lbInstallIntroduce.Font = new Font("Tahoma", 7.5F);
			this.lbInstallIntroduce.ForeColor = Color.FromArgb(102, 102, 102);
			this.lbInstallIntroduce.Location = new Point(3, 22);
			this.lbInstallIntroduce.Name = "lbInstallIntroduce";
			this.lbInstallIntroduce.Size = new Size(203, 12);
			this.lbInstallIntroduce.Text = "You need install first then enjoy the function";
			// 
			// btnInstall
			// 
			this.btnInstall.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnInstall.AutoSize = true;
			this.btnInstall.BackgroundSkin = "ButtonInstall";
			this.btnInstall.Location = new Point(357, 4);
			this.btnInstall.MinimumSize = new Size(52, 18);
			this.btnInstall.Name = "btnInstall";
			this.btnInstall.Size = new Size(52, 18);
			this.btnInstall.Text = "Install";
			this.btnInstall.Visible = false;
			this.btnInstall.Click += new EventHandler(this.btnInstall_Click);
			// 
			// OrderItemControl
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.GControls.Add(this.gFlowLayoutPanel1);
			this.GControls.Add(this.lbInstallIntroduce);
			this.GControls.Add(this.btnInstall);
			this.Margin = new Padding(0);
			this.Name = "OrderItemControl";
			this.Size = new Size(413, 36);
			this.gFlowLayoutPanel1.ResumeLayout(false);
			this.gFlowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

        public OrderItemControl()
		{
			InitializeComponent();
			// The control stays hidden until a non-null item is assigned.
			this.VisibleCore = false;
		}

		public IOrderItem OrderItem
		{
			set
			{
				orderItem = value;
				if(orderItem!=null)
				{
					this.VisibleCore = true;
					lbFunctionName.Text = orderItem.Name;
					lbLicenseName.Text = "- " + orderItem.LicenseName;
					ProductionManagerImp productionManager = ServicesCenter.ProductionManager;
					if( productionManager != null ) {
						IAsyncTask task = productionManager.Productions.Load( SyncLoadKind.Default );
						// Blocks until the production list has finished loading, so the loop below
						// sees the loaded list.
						task.WaitDone();
						foreach( IProduction p in productionManager.Productions ) {
							IInAppPurchaseCollection iapCollection = p.InAppPurchases;
							if( iapCollection.Count > 0 ) {
								foreach( IInAppPurchase iap in iapCollection ) {
									// Only purchases with IsAppSon equal to 1 match, and the first
									// match ends the setter.
									if( iap.Id == orderItem.Id && iap.IsAppSon == 1 ) {
										this.production = p;
										if( !p.IsInstalled ) {
											lbInstallIntroduce.VisibleCore = true;
											btnInstall.VisibleCore = true;
										}
										return;
									}
								}
							}
							else {
								// A prefix match, so an item id "ABC-1Y" matches production "ABC".
								if( orderItem.Id.StartsWith( p.Id ) ) {
									this.production = p;
									// In this branch the install prompt is only ever hidden, never
									// shown.
									if( p.IsInstalled ) {
										lbInstallIntroduce.VisibleCore = false;
										btnInstall.VisibleCore = false;
									}
									return;
								}
							}
						}
					}
				}
			}
		}

		private void btnInstall_Click(object sender, EventArgs e)
		{
			this.isInsatll = true;
			Form form = this.FindForm();
			form.DialogResult = DialogResult.OK;
			form.Close();
		}
	}
}
