/*
 * Shows the current member's licenses for the current production in one list, followed by
 * purchasable trial items, and rebuilds that list when account state changes. The constructor
 * subscribes to member status, license and language events on ServicesCenter and unsubscribes when
 * the control is disposed. Each reload first loads the production's in-app purchases, then loads
 * the member's licenses with the first task passed in, and waits for the returned task's Completed
 * event. That handler moves to the UI thread and rebuilds the list under a lock. The member's
 * owned license ids decide which purchases are hidden.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;
using WUL.Ctrls;

namespace Syromex.AppFramework.Foundation
{
  [ToolboxItem(true)]
  public partial class LicenseDropListPage : GUserControl
  {
    private IContainer components;

    private GWizardControl wizardControl;
    private GWizardPage wpListView;
    private GCustomListBox lvLicenses;
    private List<string> lecenseIds;
    private string productId;

    /// <summary>
    /// Shared by every instance and true until one load completes successfully. The first page
    /// built forces a full Load, and later pages use AutoLoad.
    /// </summary>
    private static bool loadPerTime = true;

    #region Dispose
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null) components.Dispose();
      base.Dispose(disposing);
    }
    #endregion

    #region InitializeComponent
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
			this.wizardControl = new WUL.Ctrls.GWizardControl();
			this.wpListView = new WUL.Ctrls.GWizardPage();
      this.lvLicenses = new WUL.Ctrls.GCustomListBox();
      ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).BeginInit();
      this.wizardControl.SuspendLayout();
			this.wpListView.SuspendLayout();
      this.SuspendLayout();
      // 
      // wizardControl
      // 
			this.wizardControl.ActivePage = this.wpListView;
      this.wizardControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.wizardControl.Font = new System.Drawing.Font("Tahoma", 8F);
      this.wizardControl.Location = new System.Drawing.Point(0, 0);
      this.wizardControl.Name = "wizardControl";
      this.wizardControl.Padding = new System.Windows.Forms.Padding(3, 3, 4, 4);
			this.wizardControl.Pages.Add(this.wpListView);
      this.wizardControl.Size = new System.Drawing.Size(547, 244);
      this.wizardControl.TabStop = true;
			// 
			// wpListView
			// 
			this.wpListView.GControls.Add(this.lvLicenses);
			this.wpListView.Location = new System.Drawing.Point(3, 3);
			this.wpListView.Name = "wpListView";
			this.wpListView.Size = new System.Drawing.Size(540, 237);
			this.wpListView.TabStop = false;
      // 
      // lvLicenses
      // 
      this.lvLicenses.BackColor = System.Drawing.Color.White;
      this.lvLicenses.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.lvLicenses.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lvLicenses.Location = new System.Drawing.Point(0, 0);
      this.lvLicenses.MouseWheelScrollLineHeight = WUL.Ctrls.ListWheelScrollLineHeight.Char;
      this.lvLicenses.Name = "lvLicenses";
      this.lvLicenses.SelectionMode = System.Windows.Forms.SelectionMode.None;
      this.lvLicenses.Size = new System.Drawing.Size(540, 237);
      this.lvLicenses.TabIndex = 1;
      this.lvLicenses.TabStop = true;
      // 
      // LicenseDropListPage
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackgroundSkin = "PanelFrame";
      this.GControls.Add(this.wizardControl);
      this.Name = "LicenseDropListPage";
      this.Size = new System.Drawing.Size(547, 244);
      ((System.ComponentModel.ISupportInitialize)(this.wizardControl)).EndInit();
      this.wizardControl.ResumeLayout(false);
			this.wpListView.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion

    public LicenseDropListPage()
    {
      this.lecenseIds = new List<string>();
      // Set before LoadLicense starts, because the completion path locks on it.
      this.syncLock = new object();
      InitializeComponent();
      this.productId = ServicesCenter.CurrenProductionId;
      this.production = ServicesCenter.CurrenProduction;

      // Removing the handler before adding it keeps this instance subscribed at most once.
      ServicesCenter.MemberStatusChanged -= OnMemberStatusChanged;
      ServicesCenter.MemberStatusChanged += OnMemberStatusChanged;

      ServicesCenter.MemberLicenseChanged -= OnLicenseChanged;
      ServicesCenter.MemberLicenseChanged += OnLicenseChanged;

      ServicesCenter.LanguageChanged -= OnLanguageChanged;
      ServicesCenter.LanguageChanged += OnLanguageChanged;

      // Unsubscribing on dispose stops ServicesCenter from calling back into a disposed control.
      this.Disposed += OnDisposed;

      LoadLicense(loadPerTime);
    }

    private void OnDisposed(object sender, EventArgs e)
    {
      ServicesCenter.MemberStatusChanged -= OnMemberStatusChanged;
      ServicesCenter.MemberLicenseChanged -= OnLicenseChanged;
      ServicesCenter.LanguageChanged -= OnLanguageChanged;
    }

    private void OnLicenseChanged(object sender, EventArgs e)
    {
      // The reload is marshalled through SafeInvoke before it touches the control.
      this.SafeInvoke(new EventHandler(OnSafeLicenseChanged), sender, e);
    }

    private void OnSafeLicenseChanged(object sender, EventArgs e)
    {
      LoadLicense(true);
    }

    private void OnLanguageChanged(object sender, EventArgs e)
    {
      LoadLicense(true);
    }

    /// <summary>
    /// Forced reloads use SyncLoadKind.Load and the rest use AutoLoad. For example, a license
    /// change passes true, while a member status change passes false. The purchase task is handed
    /// to the license load, and only the task that load returns gets the Completed handler.
    /// </summary>
    private void LoadLicense(bool forceReload)
    {
      IMember member = ServicesCenter.CurrentMember;

      var syncLoadKind = forceReload ? SyncLoadKind.Load : SyncLoadKind.AutoLoad;

      IAsyncTask task = production.InAppPurchases.Load(syncLoadKind, null);

      task = member.Licenses.Load(syncLoadKind, task);

      task.Completed += new AsyncTaskCompletedEventHandler(task_Completed);
    }

    private object syncLock;

    /// <summary>
    /// Rebuilds the list from scratch. The field lecenseIds first collects every license id the
    /// member holds, for any production. The local list of the same name tracks the ids already
    /// shown, so each id appears once. The first pass adds this production's licenses that have
    /// AuthDisplay set. The second pass adds trial-displayable purchases that are not free, not
    /// held, and not excluded by CheckMutexInAppPurchase.
    /// </summary>
    private void LoadLicenseList()
    {
      IMember member = ServicesCenter.CurrentMember;

      lock (this.syncLock)
      {
				this.lvLicenses.BeginUpdate();
				try
				{
					try
					{
						LicenseListItem item = null;

						this.lecenseIds.Clear();

						this.lvLicenses.Items.Clear();
						if (member.Licenses != null && member.Licenses.Count > 0)
						{
							for (int i = 0; i < member.Licenses.Count; i++)
							{
								this.lecenseIds.Add(member.Licenses[i].IAPInfo.Id);
							}
						}
						var licenses = new List<string>();
						var lecenseIds = new List<string>();
						if (member.Licenses != null && member.Licenses.Count > 0)
						{
							for (int i = 0; i < member.Licenses.Count; i++)
							{
								var license = member.Licenses[i];
								var id = license.IAPInfo.Id;
								if (production.Id == license.ProductionId && !lecenseIds.Contains(id) && license.AuthDisplay)
								{
									item = new LicenseListItem(license);
                  this.lvLicenses.Items.Add(item);
									licenses.Add(id);
									lecenseIds.Add(id);
								}
							}
						}
            IInAppPurchaseCollection purchases = this.production.InAppPurchases;
            if (purchases.Count > 0)
            {
              foreach (IInAppPurchase purchase in purchases)
              {
                var id = purchase.Id;
                if (purchase.TrialDisplay && !this.lecenseIds.Contains(id) && !purchase.IsFree && !CheckMutexInAppPurchase(purchase) && !lecenseIds.Contains(id))
                {
                  item = new LicenseListItem(purchase);
                  this.lvLicenses.Items.Add(item);
                  lecenseIds.Add(id);
                }
              }
            }
						// The last row added, if there is one, drops its split line.
						if (item != null)
							item.HideSplitLine();
					}
					catch (Exception e)
					{
						// A failure is traced and keeps whatever rows were added so far; EndUpdate
						// still runs in finally.
						Trace.WriteLine(e, "LicenseDropListPage.LoadLicenseList");
					}
				}
				finally
				{
					this.lvLicenses.EndUpdate();
				}
      }
    }

    private void OnMemberStatusChanged(object sender, AsyncTaskCompletedEventArgs e)
    {
      this.SafeInvoke(new AsyncTaskCompletedEventHandler(OnSafeMemberStatusChanged), sender, e);
    }

    private void OnSafeMemberStatusChanged(object sender, AsyncTaskCompletedEventArgs e)
    {
      LoadLicense(false);
    }

    private void task_Completed(object sender, AsyncTaskCompletedEventArgs e)
    {
      // When the user state is an AsyncTask, this blocks the calling thread until that task is
      // done, and only then queues the UI update.
      AsyncTask task = e.UserState as AsyncTask;
      if (task != null)
        task.WaitDone();

      this.SafeInvoke(new AsyncTaskCompletedEventHandler(OnSafeCompleted), sender, e);
    }

    private void OnSafeCompleted(object sender, AsyncTaskCompletedEventArgs e)
    {
      // The list is rebuilt even when the load failed, from whatever data is present; only a
      // successful load clears loadPerTime.
      LoadLicenseList();
      if (e.Status != TaskCompletedStatus.Success)
      {
        Trace.WriteLine(string.Format("ErrorCode:{0}, ErrorText:{1}", e.ErrorCode, e.ErrorText), "LicenseDropListPage.OnSafeCompleted");
      }
      else loadPerTime = false;
    }

    /// <summary>
    /// Returns true when the purchase must be hidden. An owned mutex id hides it outright when the
    /// purchase belongs to another production. For a purchase of this production, only owned ids
    /// starting with productId count. Example: productId P1, purchase owned by P1, mutex ids P1.pro
    /// and P2.pro, and the member holds P2.pro. Here containsDef is true and P2.pro does not start
    /// with P1, so this check passes. Separately, any MutexProductions entry equal to productId
    /// hides the purchase whatever the member owns.
    /// </summary>
    private bool CheckMutexInAppPurchase(IInAppPurchase purchase)
    {
      bool containsDef = string.Equals(purchase.OwnerProduction.Id, productId);
      if ((purchase.MutexInAppPurchase != null) && (purchase.MutexInAppPurchase.Length > 0))
      {
        for (int i = 0; i < purchase.MutexInAppPurchase.Length; i++)
        {
          var item = purchase.MutexInAppPurchase[i];
          if (this.lecenseIds.Contains(item))
          {
            if (!containsDef || item.StartsWith(productId))
              return true;
          }
        }
      }
      if ((purchase.MutexProductions != null) && (purchase.MutexProductions.Length > 0))
      {
        for (int i = 0; i < purchase.MutexProductions.Length; i++)
        {
          var item = purchase.MutexProductions[i];
          if (string.Equals(item, productId))
            return true;
        }
      }
      return false;
    }
  }
}
