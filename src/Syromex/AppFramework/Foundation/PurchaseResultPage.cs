/*
 * Shows the result of a purchase as three wizard pages: confirm, success and fail. Assigning an
 * order starts a wait task from OrderManager. Its completion, and that of each manual check from
 * CheckPayResult, goes to OnPayCompleted, which hands off to OnSafePayCompleted on the UI thread.
 * On success, waiting stops, isPaySuccess is set and ShowSuceess fills the success page from the
 * order. SetBuyParmas must supply the order, options and pay way before any check can run; closing
 * while unpaid runs one more check and asks the user what to do.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WUL.Ctrls;
using Syromex.AppFramework.Common;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;
using System.ComponentModel;
using System.Diagnostics;

namespace Syromex.AppFramework.Foundation
{
	[ToolboxItem(true)]
	public partial class PurchaseResultPage : GUserControl
	{
		/// <summary>
		/// Set when the user leaves through the Close button; after disposal, OnPayCompleted reads
		/// it so that a late success does not open a new result dialog.
		/// </summary>
		private bool isViewLicense;
		/// <summary>
		/// Once true, no further checks start, closing returns DialogResult.OK, and disposal opens
		/// the order's web page.
		/// </summary>
		private bool isPaySuccess;
		private IWaitOrderTask waitConfirmTask;
		/// <summary>
		/// Lets only one order.Check run at a time; cleared in OnSafePayCompleted, or when Check
		/// throws.
		/// </summary>
		private bool isChecking;
		/// <summary>
		/// True while the close question box is open; ShowSuceess does nothing while it is set.
		/// </summary>
		private bool isAlter;
		/// <summary>
		/// Query string built in ShowSuceess and reused by btnViewLicence_Click for the second
		/// tracking request.
		/// </summary>
		private string gaParms;
		private string trackHost;

		/// <summary>
		/// Assigning a non-null order starts OrderManager.WaitOrderOk and routes its completion to
		/// OnPayCompleted; if no task comes back, waitConfirmTask keeps its old value.
		/// </summary>
		private IBuyOrder Order
		{
			get { return order; }
			set
			{
				order = value;
				if (null != order)
				{
					IWaitOrderTask task = OrderManager.WaitOrderOk(order, false);
					if (null != task)
					{
						task.Completed += new AsyncTaskCompletedEventHandler(OnPayCompleted);
						waitConfirmTask = task;
					}
				}
			}
		}

		internal string UserEmail
		{
			set { lbEmail.Text = value; }
		}

		public PurchaseResultPage()
		{
			InitializeComponent();
			// The first three entries of Const.LinkColor are used as red, green and blue,
			// replacing the designer's link colours.
			linkSupport.ActiveLinkColor = linkSupport.LinkColor = Color.FromArgb(Const.LinkColor[0], Const.LinkColor[1], Const.LinkColor[2]);
			this.Disposed += new EventHandler(PurchaseResultPage_Disposed);

			// InitializeComponent leaves the success page active, so the confirm page is selected
			// here.
			wizardControl.ActivePage = wpConfirm;
		}

		/// <summary>
		/// Goes through the Order property, so a wait task starts here; with isSuccess the success
		/// page is filled without bringing the form forward.
		/// </summary>
		internal void SetBuyParmas(IBuyOrder order, IInAppPurchaseOption purchaseOption, IInAppPurchase purchasePoint, PayWay payWay, bool isSuccess = false)
		{
			this.Order = order;
			this.purchaseOption = purchaseOption;
			this.purchasePoint = purchasePoint;
			this.payWay = payWay;
			this.wizardControl.ActivePage = isSuccess ? this.wpSuccess : this.wpConfirm;

			if (this.isPaySuccess = isSuccess)
			{
				this.ShowSuceess(false);
			}
		}

		private void PurchaseResultPage_Disposed(object sender, EventArgs e)
		{
			if (this.isPaySuccess && null != this.Order && !string.IsNullOrEmpty(this.Order.OpenWebpage))
			{
				WBHelper.OpenUrl(this.Order.OpenWebpage, false);
			}
		}

		/// <summary>
		/// If the payment is unpaid and the user closes, the close is cancelled and a check runs
		/// with null state, so a failure keeps the current page. A Yes/No box then asks the user. A
		/// success arriving while the box is open only sets the flag, because isAlter holds
		/// ShowSuceess off, and the page is drawn afterwards. A Yes answer goes back to the feature
		/// page, and the form stays open either way.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (this.isPaySuccess)
			{
				FindForm().DialogResult = DialogResult.OK;
			}
			else if (Visible && e.CloseReason == CloseReason.UserClosing)
			{
				this.isAlter = true;
				this.CheckPayResult(null);
				e.Cancel = true;

				DialogResult result = SkinMessageBox.Show(FindForm(), Languages.PurchaseResultPage_Question, string.Empty,
					MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				this.isAlter = false;
				if (this.isPaySuccess)
				{
					ShowSuceess();
				}
				else if (DialogResult.Yes == result)
				{
					PurchaseForm form = this.FindForm() as PurchaseForm;
					form.ShowFeaturePage();
				}
			}
			base.OnFormClosing(e);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			this.StopWaitOrder();
			base.OnFormClosed(e);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Only fills the email when nothing has been set yet, so a value from UserEmail is
			// kept.
			if (ServicesCenter.HasLogon && string.IsNullOrEmpty(lbEmail.Text))
			{
				this.UserEmail = ServicesCenter.CurrentMember.Email;
			}
		}

		private void StopWaitOrder()
		{
			IWaitOrderTask task = this.waitConfirmTask;
			if (null != task) waitConfirmTask.StopTimingCheck();

		}

		private void btnConfirm_Click(object sender, EventArgs e)
		{
			this.CheckPayResult(sender);
		}

		#region Pay
		/// <summary>
		/// userState comes back as e.UserState. A non-null value, the clicked button, lets a
		/// failure switch to the fail page, while null leaves the page unchanged. Nothing happens
		/// while a check runs, after success, or with no order.
		/// </summary>
		internal void CheckPayResult(object userState)
		{
			if (!isChecking && !isPaySuccess && null != order)
			{
				isChecking = true;
				try
				{
					IAsyncTask task = order.Check(userState);
					task.Completed += new AsyncTaskCompletedEventHandler(OnPayCompleted);
				}
				catch (Exception ex)
				{
					isChecking = false;
					Loger.Write("PurchaseResultPage.CheckPayResult", ex);
				}
			}
		}

		/// <summary>
		/// May run off the UI thread. If the control is already disposed, the payment succeeded and
		/// the user did not leave through Close, a new PurchaseForm opens on the feature page and
		/// shows the result as a success.
		/// </summary>
		private void OnPayCompleted(object sender, AsyncTaskCompletedEventArgs e)
		{
			MethodInvoker mi = null;

			if (IsDisposed)
			{
				if (!isViewLicense && e.Status == TaskCompletedStatus.Success)
				{
					if (mi == null)
					{
						mi = () =>
							{
								using (var page = new PurchaseForm(this.purchasePoint.OwnerProduction, this.purchasePoint.Id, true, true, null, PurchaseFormPage.FeaturePage))
								{
									page.ShowResult(order, this.purchaseOption, this.purchasePoint, this.payWay, true);
									page.ShowDialog();
								}
							};
					}

					Invoke(mi);
				}
			}
			else
			{
				// While the control is alive, handling moves to the UI thread.
				this.SafeBeginInvoke(new AsyncTaskCompletedEventHandler(OnSafePayCompleted), sender, e);
			}
		}

		/// <summary>
		/// Failures of the timed wait or of the closing check have null state, so they are only
		/// traced; isChecking is cleared on both paths.
		/// </summary>
		private void OnSafePayCompleted(object sender, AsyncTaskCompletedEventArgs e)
		{
			if (e.Status == TaskCompletedStatus.Success)
			{
				this.StopWaitOrder();
				this.isPaySuccess = true;
				this.ShowSuceess();
			}
			else
			{
				if (null != e.UserState)
				{
					wizardControl.ActivePage = wpFail;
					this.Activate();
				}
				Trace.WriteLine(string.Format("ErrorCode:{0}, ErrorText:{1}", e.ErrorCode, e.ErrorText), "PurchaseResultPage.OnSafePayCompleted");
			}
			this.isChecking = false;
		}

		

		/// <summary>
		/// Sends tracking first: "p=" plus Base64 of the UTF-8 bytes of the escaped order_num,
		/// phone, email and product list, with item names joined by ";". For a "twitter" user with
		/// an empty UserName and UserEmail "a@b", the label reads INF_Twitter + " - a@b"; other
		/// user types show only UserEmail. Without a password, the password rows are hidden and the
		/// content below moves up 27 pixels. With fewer than 3 items, the list shrinks to fit and
		/// the panel loses one item height per missing row: one item means a 2h cut. With no items,
		/// the panel loses 108 pixels.
		/// </summary>
		void ShowSuceess(bool isActivate=true)
		{
			if (!this.isAlter)
			{
				if (null != this.Order)
				{
					if (!string.IsNullOrEmpty(this.Order.TrackHost))
					{
						trackHost = order.TrackHost;
						gaParms = "p=" + Convert.ToBase64String(Encoding.UTF8.GetBytes(Uri.EscapeUriString(string.Format("order_num={0}&phone={1}&email={2}&product={3}",
							Order.OrderNum, Order.Phone, Order.BuyMail, string.Join(";", Array.ConvertAll(Order.OrderItems, x => x.Name))))));
						WBHelper.OperUrlHidden(trackHost + "/waf-win-presentation.html?" + gaParms);
					}

					lbEmail.Text = string.IsNullOrEmpty(Order.UserName) ? Order.UserEmail : Order.UserName;
					if (string.Equals(Order.UserType, "Facebook", StringComparison.OrdinalIgnoreCase))
					{
						lbEmail.Text = Languages.INF_Facebook + (string.IsNullOrEmpty(lbEmail.Text) ? "" : (" - " + lbEmail.Text));
					}
					else if (string.Equals(Order.UserType, "Twitter", StringComparison.OrdinalIgnoreCase))
					{
						lbEmail.Text = Languages.INF_Twitter + (string.IsNullOrEmpty(lbEmail.Text) ? "" : (" - " + lbEmail.Text));
					}
					else if (string.Equals(Order.UserType, "google", StringComparison.OrdinalIgnoreCase))
					{
						lbEmail.Text = Languages.INF_Google + (string.IsNullOrEmpty(lbEmail.Text) ? "" : (" - " + lbEmail.Text));
					}
					else
					{
						lbEmail.Text = Order.UserEmail;
					}


					lbOrderNum.Text = Order.OrderNum;
					lbPhone.Text = Order.Phone;

					if (!string.IsNullOrEmpty(Order.UserPassword))
					{
						lbPassword.VisibleCore = lbPasswordIntroduce.VisibleCore = true;
						lbPassword.Text = Order.UserPassword;
					}
					else
					{
						lbPassword.VisibleCore = lbPasswordIntroduce.VisibleCore = false;

						lbPurchasedIntroduce.Top = lbPurchasedIntroduce.Top - 27;
						this.pnIntroduce.Height = this.pnIntroduce.Height - 27;
						listOrder.Top -= 27;
					}

					if (Order.OrderItems != null && Order.OrderItems.Length > 0)
					{
						OrderItemControl item = null;
						foreach (var olItem in Order.OrderItems)
						{
							item = new OrderItemControl();
							item.OrderItem = olItem;
							listOrder.Controls.Add(item);
						}
						if (Order.OrderItems.Length < 3)
						{
							listOrder.Height = item.Height * Order.OrderItems.Length;
							this.pnIntroduce.Height = this.pnIntroduce.Height - (3 - (Order.OrderItems == null ? 0 : Order.OrderItems.Length)) * item.Height;
						}

						lbPurchasedIntroduce.VisibleCore = true;
					}
					else
					{
						this.pnIntroduce.Height = this.pnIntroduce.Height - 108;
						lbPurchasedIntroduce.VisibleCore = false;
					}
				}

				wizardControl.ActivePage = wpSuccess;
				if(isActivate)
					this.Activate();

				if (null != Order && !string.IsNullOrEmpty(Order.UserType))
				{
					lbSuccessIntroduce.Text = Languages.PurchaseResultPage_ThirdPartyLoginTip;
				}

				// Comes after the third-party tip, so this Japanese text wins when both apply.
				if (ServicesCenter.ActiveLanguage == "ja-JP" && null != Order && !string.IsNullOrEmpty(Order.UserPassword))
				{
					lbSuccessIntroduce.Text = "アカウントがプレミアムにアップグレードされます。購入した機能を利用するためには、Eメールアドレスとパスワードを使用してサインインしてください。登録コードは不要です。 ";
				}
			}
		}

		/// <summary>
		/// Switches the host PurchaseForm to its result view and brings it to the front; any other
		/// host is left alone.
		/// </summary>
		private void Activate()
		{
			PurchaseForm form = this.FindForm() as PurchaseForm;
			if (null != form)
			{
				form.ShowResult();
				form.Show();
				form.Activate();
			}
		}

		/// <summary>
		/// Acts as a click on Close.
		/// </summary>
		private void timer_Tick(object state)
		{
			btnViewLicence_Click(null, null);
		}
		#endregion
		#region Click

		/// <summary>
		/// Shared by "Checkout Again" and "No, Pay again": payment reopens in the browser and the
		/// confirm page returns.
		/// </summary>
		private void btnPaymentFailed_Click(object sender, EventArgs e)
		{
			this.OpenPayUrl();
			wizardControl.ActivePage = wpConfirm;
		}

		/// <summary>
		/// Sends a second tracking request with the same parameters, marks the exit as through
		/// Close, and closes the form with OK.
		/// </summary>
		private void btnViewLicence_Click(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(trackHost))
			{
				WBHelper.OperUrlHidden(trackHost + "/waf-win-confirm-click.html?" + gaParms);
			}

			Form form = FindForm();
			if (null != form)
			{
				this.isViewLicense = true;
				form.DialogResult = DialogResult.OK;
				form.Close();
			}
		}

		#endregion

		private void linkSupport_LinkClicked(object sender, GLinkLabelLinkClickedEventArgs e)
		{
			WBHelper.OpenUrl(ServicesCenter.CurrenProduction.GetLink(ProductionLinkType.Support ), true);
		}

		/// <summary>
		/// With no order, or in re-purchase mode, the host form builds a new cart and reports to
		/// OnAddToCartCompleted. Cart mode opens the cart URL. Otherwise the re-purchase URL opens
		/// and payWay becomes RePurchase, so the next call builds a new cart.
		/// </summary>
		internal void OpenPayUrl()
		{
			if (null == order || payWay == PayWay.RePurchase)
			{
				PurchaseForm form = this.FindForm() as PurchaseForm;
				if (null != form)
				{
					form.Buy(new AsyncTaskCompletedEventHandler(OnAddToCartCompleted), payWay, null);
				}
			}
			else
			{
				if (payWay == PayWay.Cart)
				{
					WBHelper.OpenUrl(order.CartUrl, true);
				}
				else
				{
					WBHelper.OpenUrl(order.RePurchaseUrl, true);
					payWay = PayWay.RePurchase;
				}		
			}
		}

		private void OnAddToCartCompleted(object sender, AsyncTaskCompletedEventArgs e)
		{
			// Hands off to the UI thread and waits for it, unlike the BeginInvoke used for pay
			// results.
			this.SafeInvoke(new AsyncTaskCompletedEventHandler(OnSafeAddToCartCompleted), sender, e);
		}

		private void OnSafeAddToCartCompleted(object sender, AsyncTaskCompletedEventArgs e)
		{
			if (e.Status == TaskCompletedStatus.Success)
			{
				// Setting Order starts a new wait task for the new cart before its page opens.
				Order = e.Result as IBuyOrder;
				WBHelper.OpenUrl(order.CartUrl, true);
			}
			else
			{
				Trace.WriteLine(string.Format("ErrorCode:{0}, ErrorText:{1}", e.ErrorCode, e.ErrorText), "PurchaseOrderPage.OnSafeAddToCartCompleted");
				SkinMessageBox.ShowError(this.FindForm(), e.ErrorText);
			}
		}

		private void wizardControl_PageChanged(object sender, EventArgs e)
		{
		}

		private void btnPaymentFailed_SizeChanged(object sender, EventArgs e)
		{

		}
		protected override void OnLanguageChanged(EventArgs args)
		{
			base.OnLanguageChanged(args);
		}

		#region Component Designer generated code

		private IContainer components = null;
		private GWizardControl wizardControl;
		private GWizardPage wpConfirm;
		private GButton btnConfirm;
		private GImage imgResult;
		private GLabel lbConfirmIntroude;
		private GWizardPage wpSuccess;
		private GLabel lbSuccessIntroduce;
		private GImage imgSuccess;
		private GLabel lbSuccessTitle;
		private GButton btnViewLicence;
		private GWizardPage wpFail;
		private GImage imgFail;
		private GLabel lbFailTitle;
		private GButton btnPaymentFailed;
		private GButton btnReConfirm;
		private GLinkLabel linkSupport;
		private GLabel lbFailIntroduce;
		private GLabel lbConfirmButtontIntroduce;
		private GPanel pnIntroduce;
		private GLabel lbEmail;
		private GLabel lbEmailIntroduct;
		private GLabel lbPasswordIntroduce;
		private GLabel lbPassword;
		private GLabel lbPurchasedIntroduce;
		private GButton btnPayAgain;
		private GCustomListBox listOrder;
		private GLabel lbOrderNum;
		private GLabel lbOrderNumIntroduct;
		private GLabel lbPhone;
		private GLabel lbPhoneIntroduct;

		/// <summary>
		/// Frees the designer components before base disposal; disposal raises Disposed, which
		/// PurchaseResultPage_Disposed handles.
		/// </summary>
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
			this.wizardControl = new GWizardControl();
			this.wpSuccess = new GWizardPage();
			this.lbSuccessIntroduce = new GLabel();
			this.imgSuccess = new GImage();
			this.lbSuccessTitle = new GLabel();
			this.btnViewLicence = new GButton();
			this.pnIntroduce = new GPanel();
			this.lbEmail = new GLabel();
			this.lbEmailIntroduct = new GLabel();
			this.lbPasswordIntroduce = new GLabel();
			this.lbPassword = new GLabel();
			this.lbPurchasedIntroduce = new GLabel();
			this.listOrder = new GCustomListBox();
			this.wpConfirm = new GWizardPage();
			this.btnConfirm = new GButton();
			this.imgResult = new GImage();
			this.lbConfirmIntroude = new GLabel();
			this.lbConfirmButtontIntroduce = new GLabel();
			this.btnPayAgain = new GButton();
			this.wpFail = new GWizardPage();
			this.imgFail = new GImage();
			this.lbFailTitle = new GLabel();
			this.btnPaymentFailed = new GButton();
			this.btnReConfirm = new GButton();
			this.linkSupport = new GLinkLabel();
			this.lbFailIntroduce = new GLabel();
			this.lbOrderNumIntroduct = new GLabel();
			this.lbOrderNum = new GLabel();
			this.lbPhoneIntroduct = new GLabel();
			this.lbPhone = new GLabel();
			((ISupportInitialize)(this.wizardControl)).BeginInit();
			this.wizardControl.SuspendLayout();
			this.wpSuccess.SuspendLayout();
			((ISupportInitialize)(this.imgSuccess)).BeginInit();
			this.pnIntroduce.SuspendLayout();
			this.wpConfirm.SuspendLayout();
			((ISupportInitialize)(this.imgResult)).BeginInit();
			this.wpFail.SuspendLayout();
			((ISupportInitialize)(this.imgFail)).BeginInit();
			this.SuspendLayout();
			// 
			// wizardControl
			// 
			this.wizardControl.ActivePage = this.wpSuccess;
			this.wizardControl.Dock = DockStyle.Fill;
			this.wizardControl.Font = new Font("Tahoma", 8F);
			this.wizardControl.Location = new Point(0, 0);
			this.wizardControl.Name = "wizardControl";
			this.wizardControl.Pages.Add(this.wpConfirm);
			this.wizardControl.Pages.Add(this.wpSuccess);
			this.wizardControl.Pages.Add(this.wpFail);
			this.wizardControl.Size = new Size(814, 504);
			this.wizardControl.TabStop = true;
			this.wizardControl.PageChanged += new EventHandler(this.wizardControl_PageChanged);
			// 
			// wpSuccess
			// 
			this.wpSuccess.GControls.Add(this.lbSuccessIntroduce);
			this.wpSuccess.GControls.Add(this.imgSuccess);
			this.wpSuccess.GControls.Add(this.lbSuccessTitle);
			this.wpSuccess.GControls.Add(this.btnViewLicence);
			this.wpSuccess.GControls.Add(this.pnIntroduce);
			this.wpSuccess.Location = new Point(0, 0);
			this.wpSuccess.Name = "wpSuccess";
			this.wpSuccess.Size = new Size(814, 504);
			this.wpSuccess.TabStop = false;
			// 
			// lbSuccessIntroduce
			// 
			this.lbSuccessIntroduce.Font = new Font("Tahoma", 10F);
			this.lbSuccessIntroduce.ForeColor = Color.FromArgb(69, 69, 69);
			this.lbSuccessIntroduce.Location = new Point(0, 155);
			this.lbSuccessIntroduce.Name = "lbSuccessIntroduce";
			this.lbSuccessIntroduce.Size = new Size(811, 36);
			this.lbSuccessIntroduce.Text = "now you can enjoy the applications, features and service you bought.";
			this.lbSuccessIntroduce.TextAlign = ContentAlignment.TopCenter;
			// 
			// imgSuccess
			// 
			this.imgSuccess.Anchor = AnchorStyles.Top;
			this.imgSuccess.Location = new Point(368, 46);
			this.imgSuccess.Name = "imgSuccess";
			this.imgSuccess.Size = new Size(78, 64);
			this.imgSuccess.SizeMode = PictureBoxSizeMode.AutoSize;
			this.imgSuccess.SkinName = "ImageStatus";
			// 
			// lbSuccessTitle
			// 
			this.lbSuccessTitle.Anchor = AnchorStyles.Top;
			this.lbSuccessTitle.AutoSize = true;
			this.lbSuccessTitle.Font = new Font("Tahoma", 12F);
			this.lbSuccessTitle.ForeColor = Color.FromArgb(69, 69, 69);
			this.lbSuccessTitle.Location = new Point(263, 130);
			this.lbSuccessTitle.Name = "lbSuccessTitle";
			this.lbSuccessTitle.Size = new Size(288, 19);
			this.lbSuccessTitle.Text = "Congratulations! Payment is completed!";
			this.lbSuccessTitle.TextAlign = ContentAlignment.TopCenter;
			// 
			// btnViewLicence
			// 
			this.btnViewLicence.Anchor = AnchorStyles.Top;
			this.btnViewLicence.AutoSize = true;
			this.btnViewLicence.BackgroundSkin = "ButtonBigWhite";
			this.btnViewLicence.Font = new Font("Tahoma", 10F);
			this.btnViewLicence.Location = new Point(335, 446);
			this.btnViewLicence.MinimumSize = new Size(145, 32);
			this.btnViewLicence.Name = "btnViewLicence";
			this.btnViewLicence.Size = new Size(145, 32);
			this.btnViewLicence.TabIndex = 1;
			this.btnViewLicence.Text = "Close";
			this.btnViewLicence.Click += new EventHandler(this.btnViewLicence_Click);
			// 
			// pnIntroduce
			// 
			this.pnIntroduce.BackgroundSkin = "PanelGrid";
			this.pnIntroduce.GControls.Add(this.lbEmail);
			this.pnIntroduce.GControls.Add(this.lbEmailIntroduct);
			this.pnIntroduce.GControls.Add(this.lbPasswordIntroduce);
			this.pnIntroduce.GControls.Add(this.lbPassword);
			this.pnIntroduce.GControls.Add(this.lbPurchasedIntroduce);
			this.pnIntroduce.GControls.Add(this.listOrder);
			this.pnIntroduce.GControls.Add(this.lbOrderNum);
			this.pnIntroduce.GControls.Add(this.lbOrderNumIntroduct);
			this.pnIntroduce.GControls.Add(this.lbPhone);
			this.pnIntroduce.GControls.Add(this.lbPhoneIntroduct);
			this.pnIntroduce.Location = new Point(115, 201);
			this.pnIntroduce.Name = "pnIntroduce";
			this.pnIntroduce.Size = new Size(585, 224);
			// 
			// lbEmail
			// 
			this.lbEmail.AutoSize = true;
			this.lbEmail.Font = new Font("Tahoma", 9F, FontStyle.Bold);
			this.lbEmail.ForeColor = Color.FromArgb(69, 69, 69);
			this.lbEmail.Location = new Point(164, 15);
			this.lbEmail.Name = "lbEmail";
			this.lbEmail.Size = new Size(54, 14);
			this.lbEmail.TabIndex = 5;
			this.lbEmail.Text = "_EMAIL";
			// 
			// lbEmailIntroduct
			// 
			this.lbEmailIntroduct.AutoSize = true;
			this.lbEmailIntroduct.Font = new Font("Tahoma", 9F);
			this.lbEmailIntroduct.ForeColor = Color.FromArgb(69, 69, 69);
			this.lbEmailIntroduct.Location = new Point(22, 15);
			this.lbEmailIntroduct.Name = "lbEmailIntroduct";
			this.lbEmailIntroduct.Size = new Size(34, 14);
			this.lbEmailIntroduct.TabIndex = 4;
			this.lbEmailIntroduct.Text = "Email";
			// 
			// lbPasswordIntroduce
			// 
			this.lbPasswordIntroduce.AutoSize = true;
			this.lbPasswordIntroduce.Font = new Font("Tahoma", 9F);
			this.lbPasswordIntroduce.ForeColor = Color.FromArgb(69, 69, 69);
			this.lbPasswordIntroduce.Location = new Point(22, 81);
			this.lbPasswordIntroduce.Name = "lbPasswordIntroduce";
			this.lbPasswordIntroduce.Size = new Size(58, 14);
			this.lbPasswordIntroduce.TabIndex = 6;
			this.lbPasswordIntroduce.Text = "Password";
			// 
			// lbPassword
			// 
			this.lbPassword.AutoSize = true;
			this.lbPassword.Font = new Font("Tahoma", 9F, FontStyle.Bold);
			this.lbPassword.ForeColor = Color.FromArgb(69, 69, 69);
			this.lbPassword.Location = new Point(164, 81);
			this.lbPassword.Name = "lbPassword";
			this.lbPassword.Size = new Size(55, 14);
			this.lbPassword.TabIndex = 7;
			this.lbPassword.Text = "******";
			// 
			// lbPurchasedIntroduce
			// 
			this.lbPurchasedIntroduce.AutoHeight = true;
			this.lbPurchasedIntroduce.Font = new Font("Tahoma", 9F);
			this.lbPurchasedIntroduce.ForeColor = Color.FromArgb(69, 69, 69);
			this.lbPurchasedIntroduce.Location = new Point(22, 105);
			this.lbPurchasedIntroduce.Name = "lbPurchasedIntroduce";
			this.lbPurchasedIntroduce.Size = new Size(132, 14);
			this.lbPurchasedIntroduce.TabIndex = 8;
			this.lbPurchasedIntroduce.Text = "Purchased Function";
			// 
			// listOrder
			// 
			this.listOrder.BorderStyle = BorderStyle.None;
			this.listOrder.Location = new Point(160, 102);
			this.listOrder.MouseWheelScrollLineHeight = ListWheelScrollLineHeight.Char;
			this.listOrder.Name = "listOrder";
			this.listOrder.SelectionMode = SelectionMode.None;
			this.listOrder.Size = new Size(420, 112);
			this.listOrder.TabStop = true;
			// 
			// wpConfirm
			// 
			this.wpConfirm.GControls.Add(this.btnConfirm);
			this.wpConfirm.GControls.Add(this.imgResult);
			this.wpConfirm.GControls.Add(this.lbConfirmIntroude);
			this.wpConfirm.GControls.Add(this.lbConfirmButtontIntroduce);
			this.wpConfirm.GControls.Add(this.btnPayAgain);
			this.wpConfirm.Location = new Point(0, 0);
			this.wpConfirm.Name = "wpConfirm";
			this.wpConfirm.Size = new Size(814, 504);
			this.wpConfirm.TabStop = false;
			// 
			// btnConfirm
			// 
			this.btnConfirm.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnConfirm.AutoSize = true;
			this.btnConfirm.BackgroundSkin = "ButtonBigBlue";
			this.btnConfirm.Font = new Font("Tahoma", 10F);
			this.btnConfirm.Location = new Point(252, 429);
			this.btnConfirm.MinimumSize = new Size(146, 32);
			this.btnConfirm.Name = "btnConfirm";
			this.btnConfirm.Size = new Size(146, 32);
			this.btnConfirm.TabIndex = 1;
			this.btnConfirm.Text = "Yes, i have finished";
			this.btnConfirm.Click += new EventHandler(this.btnConfirm_Click);
			// 
			// imgResult
			// 
			this.imgResult.Anchor = AnchorStyles.Top;
			this.imgResult.InitialImage = null;
			this.imgResult.Location = new Point(376, 126);
			this.imgResult.Name = "imgResult";
			this.imgResult.Size = new Size(70, 70);
			this.imgResult.SizeMode = PictureBoxSizeMode.AutoSize;
			this.imgResult.SkinName = "ImageBigLock";
			// 
			// lbConfirmIntroude
			// 
			this.lbConfirmIntroude.AutoSize = true;
			this.lbConfirmIntroude.Font = new Font("Tahoma", 12F);
			this.lbConfirmIntroude.ForeColor = Color.FromArgb(69, 69, 69);
			this.lbConfirmIntroude.Location = new Point(206, 228);
			this.lbConfirmIntroude.Name = "lbConfirmIntroude";
			this.lbConfirmIntroude.Size = new Size(403, 19);
			this.lbConfirmIntroude.Text = "please complete the payment via the browser to be safe";
			this.lbConfirmIntroude.TextAlign = ContentAlignment.TopCenter;
			// 
			// lbConfirmButtontIntroduce
			// 
			this.lbConfirmButtontIntroduce.AutoSize = true;
			this.lbConfirmButtontIntroduce.Font = new Font("Tahoma", 12F);
			this.lbConfirmButtontIntroduce.ForeColor = Color.FromArgb(69, 69, 69);
			this.lbConfirmButtontIntroduce.Location = new Point(220, 258);
			this.lbConfirmButtontIntroduce.Name = "lbConfirmButtontIntroduce";
			this.lbConfirmButtontIntroduce.Size = new Size(377, 19);
			this.lbConfirmButtontIntroduce.TabIndex = 2;
			this.lbConfirmButtontIntroduce.Text = "如果您已经完成支付了，请点击以下支付确认按钮。";
			this.lbConfirmButtontIntroduce.TextAlign = ContentAlignment.TopCenter;
			// 
			// btnPayAgain
			// 
			this.btnPayAgain.AutoSize = true;
			this.btnPayAgain.BackgroundSkin = "ButtonBigWhite";
			this.btnPayAgain.Font = new Font("Tahoma", 10F);
			this.btnPayAgain.Location = new Point(417, 429);
			this.btnPayAgain.MinimumSize = new Size(146, 32);
			this.btnPayAgain.Name = "btnPayAgain";
			this.btnPayAgain.Size = new Size(146, 32);
			this.btnPayAgain.TabIndex = 3;
			this.btnPayAgain.Text = "No, Pay again";
			this.btnPayAgain.Click += new EventHandler(this.btnPaymentFailed_Click);
			// 
			// wpFail
			// 
			this.wpFail.GControls.Add(this.imgFail);
			this.wpFail.GControls.Add(this.lbFailTitle);
			this.wpFail.GControls.Add(this.btnPaymentFailed);
			this.wpFail.GControls.Add(this.btnReConfirm);
			this.wpFail.GControls.Add(this.linkSupport);
			this.wpFail.GControls.Add(this.lbFailIntroduce);
			this.wpFail.Location = new Point(0, 0);
			this.wpFail.Name = "wpFail";
			this.wpFail.Size = new Size(814, 504);
			this.wpFail.TabStop = false;
			// 
			// imgFail
			// 
			this.imgFail.Anchor = AnchorStyles.Top;
			this.imgFail.Location = new Point(375, 126);
			this.imgFail.Name = "imgFail";
			this.imgFail.Size = new Size(70, 70);
			this.imgFail.SizeMode = PictureBoxSizeMode.AutoSize;
			this.imgFail.SkinName = "ImageInfo";
			// 
			// lbFailTitle
			// 
			this.lbFailTitle.Anchor = AnchorStyles.Top;
			this.lbFailTitle.AutoSize = true;
			this.lbFailTitle.Font = new Font("Tahoma", 12F);
			this.lbFailTitle.ForeColor = Color.FromArgb(69, 69, 69);
			this.lbFailTitle.Location = new Point(324, 228);
			this.lbFailTitle.Name = "lbFailTitle";
			this.lbFailTitle.Size = new Size(170, 19);
			this.lbFailTitle.Text = "Payment not received !";
			this.lbFailTitle.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// btnPaymentFailed
			// 
			this.btnPaymentFailed.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnPaymentFailed.AutoSize = true;
			this.btnPaymentFailed.BackgroundSkin = "ButtonBigRed";
			this.btnPaymentFailed.Font = new Font("Tahoma", 10F);
			this.btnPaymentFailed.Location = new Point(251, 429);
			this.btnPaymentFailed.MinimumSize = new Size(146, 32);
			this.btnPaymentFailed.Name = "btnPaymentFailed";
			this.btnPaymentFailed.Size = new Size(146, 32);
			this.btnPaymentFailed.TabIndex = 2;
			this.btnPaymentFailed.Text = "Checkout Again";
			this.btnPaymentFailed.Click += new EventHandler(this.btnPaymentFailed_Click);
			this.btnPaymentFailed.SizeChanged += new EventHandler(this.btnPaymentFailed_SizeChanged);
			// 
			// btnReConfirm
			// 
			this.btnReConfirm.AutoSize = true;
			this.btnReConfirm.BackgroundSkin = "ButtonBigWhite";
			this.btnReConfirm.Font = new Font("Tahoma", 10F);
			this.btnReConfirm.Location = new Point(417, 429);
			this.btnReConfirm.MinimumSize = new Size(146, 32);
			this.btnReConfirm.Name = "btnReConfirm";
			this.btnReConfirm.Size = new Size(146, 32);
			this.btnReConfirm.TabIndex = 1;
			this.btnReConfirm.Text = "Confirm Payment";
			this.btnReConfirm.Click += new EventHandler(this.btnConfirm_Click);
			// 
			// linkSupport
			// 
			this.linkSupport.ActiveLinkColor = Color.FromArgb(0, 157, 223);
			this.linkSupport.Anchor = AnchorStyles.Bottom;
			this.linkSupport.AutoSize = true;
			this.linkSupport.Font = new Font("Tahoma", 8F);
			this.linkSupport.ForeColor = Color.FromArgb(69, 69, 69);
			this.linkSupport.LinkBehavior = LinkBehavior.NeverUnderline;
			this.linkSupport.LinkColor = Color.FromArgb(0, 157, 223);
			this.linkSupport.Location = new Point(375, 478);
			this.linkSupport.Name = "linkSupport";
			this.linkSupport.Size = new Size(64, 13);
			this.linkSupport.TabIndex = 3;
			this.linkSupport.TabStop = true;
			this.linkSupport.Text = "Get support";
			this.linkSupport.TextAlign = ContentAlignment.TopCenter;
			this.linkSupport.LinkClicked += new GLinkLabelLinkClickedEventHandler(this.linkSupport_LinkClicked);
			// 
			// lbFailIntroduce
			// 
			this.lbFailIntroduce.AutoSize = true;
			this.lbFailIntroduce.Font = new Font("Tahoma", 10F);
			this.lbFailIntroduce.ForeColor = Color.FromArgb(69, 69, 69);
			this.lbFailIntroduce.Location = new Point(227, 258);
			this.lbFailIntroduce.Name = "lbFailIntroduce";
			this.lbFailIntroduce.Size = new Size(361, 17);
			this.lbFailIntroduce.Text = "please confirm your payment was completed successfully.";
			this.lbFailIntroduce.TextAlign = ContentAlignment.TopCenter;
			// 
			// lbOrderNumIntroduct
			// 
			this.lbOrderNumIntroduct.AutoSize = true;
			this.lbOrderNumIntroduct.Font = new Font("Tahoma", 9F);
			this.lbOrderNumIntroduct.ForeColor = Color.FromArgb(69, 69, 69);
			this.lbOrderNumIntroduct.Location = new Point(22, 37);
			this.lbOrderNumIntroduct.Name = "lbOrderNumIntroduct";
			this.lbOrderNumIntroduct.Size = new Size(63, 14);
			this.lbOrderNumIntroduct.TabIndex = 9;
			this.lbOrderNumIntroduct.Text = "OrderNum";
			// 
			// lbOrderNum
			// 
			this.lbOrderNum.AutoSize = true;
			this.lbOrderNum.Font = new Font("Tahoma", 9F, FontStyle.Bold);
			this.lbOrderNum.ForeColor = Color.FromArgb(69, 69, 69);
			this.lbOrderNum.Location = new Point(164, 37);
			this.lbOrderNum.Name = "lbOrderNum";
			this.lbOrderNum.Size = new Size(116, 14);
			this.lbOrderNum.TabIndex = 10;
			this.lbOrderNum.Text = "B94968790-4563";
			// 
			// lbPhoneIntroduct
			// 
			this.lbPhoneIntroduct.AutoSize = true;
			this.lbPhoneIntroduct.Font = new Font("Tahoma", 9F);
			this.lbPhoneIntroduct.ForeColor = Color.FromArgb(69, 69, 69);
			this.lbPhoneIntroduct.Location = new Point(22, 59);
			this.lbPhoneIntroduct.Name = "lbPhoneIntroduct";
			this.lbPhoneIntroduct.Size = new Size(42, 14);
			this.lbPhoneIntroduct.TabIndex = 11;
			this.lbPhoneIntroduct.Text = "Phone";
			// 
			// lbPhone
			// 
			this.lbPhone.AutoSize = true;
			this.lbPhone.Font = new Font("Tahoma", 9F, FontStyle.Bold);
			this.lbPhone.ForeColor = Color.FromArgb(69, 69, 69);
			this.lbPhone.Location = new Point(164, 59);
			this.lbPhone.Name = "lbPhone";
			this.lbPhone.Size = new Size(107, 14);
			this.lbPhone.TabIndex = 12;
			this.lbPhone.Text = "086 138888888";
			// 
			// PurchaseResultPage
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.GControls.Add(this.wizardControl);
			this.Name = "PurchaseResultPage";
			this.Size = new Size(814, 504);
			((ISupportInitialize)(this.wizardControl)).EndInit();
			this.wizardControl.ResumeLayout(false);
			this.wpSuccess.ResumeLayout(false);
			this.wpSuccess.PerformLayout();
			((ISupportInitialize)(this.imgSuccess)).EndInit();
			this.pnIntroduce.ResumeLayout(false);
			this.pnIntroduce.PerformLayout();
			this.wpConfirm.ResumeLayout(false);
			this.wpConfirm.PerformLayout();
			((ISupportInitialize)(this.imgResult)).EndInit();
			this.wpFail.ResumeLayout(false);
			this.wpFail.PerformLayout();
			((ISupportInitialize)(this.imgFail)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
