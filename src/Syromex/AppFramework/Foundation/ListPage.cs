/*
 * Fills one scrolling panel with one of four kinds of rows: productions not yet installed, trial
 * in-app purchases the member can still try, and the member's licenses that pass or fail their
 * check. Each loader takes a shared lock, suspends layout, clears the panel and rebuilds it from
 * ServicesCenter state. In a finally block it resumes layout and shows the tab button only when
 * rows were added. Exceptions are written to Trace, so a failed load keeps whatever rows were
 * added before it. TabLoadCompleted is raised by every loader except LoadApps, and only in some
 * cases by LoadValidLicenses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Syromex.AppFramework.Services;
using WUL.Ctrls;
using WUL.Localization;

namespace Syromex.AppFramework.Foundation
{
    /// <summary>
    /// Represents the Lincense control.
    /// </summary>
    [ToolboxItem(true)]
    public class ListPage : GUserControl
    {
        /// <summary>
        /// License ids of the current member, rebuilt on each LoadAppPurchase call before any
        /// candidate is checked. CheckMutexInAppPurchase reads it, so it is null until
        /// LoadAppPurchase has run.
        /// </summary>
        private List<string> lecenseIds;
        /// <summary>
        /// Tab button this page belongs to. Every loader sets its visibility from whether the panel
        /// has rows, and it is the sender of TabLoadCompleted.
        /// </summary>
        private GButton activeButton;
        public EventHandler ProductionChanged;
        public event EventHandler TabLoadCompleted;
        /// <summary>
        /// Serializes the four loaders so that rebuilds started on different threads do not
        /// interleave.
        /// </summary>
        private object syncLock = new object();
        /// <summary>
        /// Current production id captured once when the page is built. Trial sorting and mutex
        /// checks use this snapshot, while LoadApps reads the current production again on each
        /// call.
        /// </summary>
        private string productId = ServicesCenter.CurrenProductionId;

        public ListPage(GButton button)
        {
            InitializeComponent();
            activeButton = button;
        }

        private void FireTabLoadChanged()
        {
            EventHandler handler = TabLoadCompleted;
            if (handler != null)
                handler(activeButton, EventArgs.Empty);
        }


        /// <summary>
        /// Load the apps that are not installed.
        /// </summary>
        public int LoadApps()
        {
            // Returns the number of uninstalled productions listed, or 0 when the production
            // manager is null or the load throws. The finally block runs even after the inner
            // return, so the tab button is updated on every path.
            lock (syncLock)
            {
                this.listView.SuspendLayout();

                try
                {
                    // The items are disposed, not just removed, so they unhook from their productions.
                    for (int i = this.listView.Controls.Count - 1; i >= 0; i--)
                        this.listView.Controls[i].Dispose();
                    this.listView.Controls.Clear();

                    ProductionManagerImp productionManager = ServicesCenter.ProductionManager;

                    if (productionManager != null)
                    {
                        List<IProduction> productions = new List<IProduction>();
                        // IsMutex iterates this array, so a null MutexProductions throws; the
                        // catch logs it and LoadApps returns 0.
                        string[] mutexApps = ServicesCenter.CurrenProduction.MutexProductions;
                        foreach (IProduction production in productionManager.Productions)
                        {
                            // The id com.syromex.waf and any id in the current production's
                            // MutexProductions are never offered. MutexProductions is matched
                            // case-insensitively.
                            if (!string.Equals(production.Id, "com.syromex.waf") && !IsMutex(mutexApps, production.Id))
                            {
                                // Example: of A (installed), B (not installed) and C (not
                                // installed but listed in MutexProductions), only B becomes a row.
                                if (!production.IsInstalled)
                                    productions.Add(production);
                            }
                        }

                        if (productions.Count > 0)
                        {
                            foreach (IProduction production in productions)
                            {
                                AppItemControl appItem = new AppItemControl(production);
                                appItem.ProductionChanged += new EventHandler(OnProductionChanged);
                                this.listView.Controls.Add(appItem);
                            }
                        }

                        return productions.Count;
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex, "ListPage.LoadApps");
                }
                finally
                {
                    this.listView.ResumeLayout();
                    this.activeButton.Visible = this.listView.Controls.Count > 0;
                }

                return 0;
            }
        }

        private void OnProductionChanged(object sender, EventArgs e)
        {
            EventHandler handler = this.ProductionChanged;
            if (handler != null)
                handler(null, EventArgs.Empty);
        }
        /// <summary>
        /// Ordinal comparison ignoring case, so an entry App.X matches id app.x. An empty array
        /// returns false, and a null array throws.
        /// </summary>
        private bool IsMutex(string[] mutexApp, string productId)
        {

            foreach (string id in mutexApp)
            {
                if (string.Equals(id, productId, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Load the License APP.
        /// </summary>
        public void LoadAppPurchase()
        {
            lock (syncLock)
            {
                this.listView.SuspendLayout();

                try
                {
                    this.listView.Controls.Clear();

                    IMember member = ServicesCenter.CurrentMember;

                    lecenseIds = new List<string>();
                    if (member.Licenses != null && member.Licenses.Count > 0)
                    {
                        for (int i = 0; i < member.Licenses.Count; i++)
                        {
                            lecenseIds.Add(member.Licenses[i].IAPInfo.Id);

                        }
                    }

                    List<IProduction> productions = new List<IProduction>();

                    foreach (IProduction production in ServicesCenter.ProductionManager.Productions)
                    {
                        // Unlike LoadApps, only installed productions count here, and the current
                        // production's MutexProductions is not applied.
                        if (production.IsInstalled && production.Id != "com.syromex.waf")
                        {
                            productions.Add(production);
                        }
                    }

                    // The sort order decides which production's copy of a shared in-app purchase
                    // is listed, since later duplicates are skipped.
                    productions.Sort(new LicenseAppsComparer(productId));

                    List<string> addIAPItems = new List<string>();

                    foreach (IProduction production in productions)
                    {
                        IInAppPurchaseCollection inAppPurchases = production.InAppPurchases;
                        if (inAppPurchases.Count > 0)
                        {
                            foreach (IInAppPurchase inAppPurchase in inAppPurchases)
                            {
                                string id = inAppPurchase.Id;
                                // Example: a purchase with TrialDisplay true that is not free, not
                                // already licensed and has no mutex conflict is added the first
                                // time its id is seen. The same id met under a later production is
                                // skipped by addIAPItems.
                                if (inAppPurchase.TrialDisplay && !lecenseIds.Contains(id) && !inAppPurchase.IsFree && !CheckMutexInAppPurchase(inAppPurchase) && !addIAPItems.Contains(id))
                                {
                                    TrialItemControl purchaseItem = new TrialItemControl(inAppPurchase);
                                    this.listView.Controls.Add(purchaseItem);
                                    addIAPItems.Add(id);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex, "ListPage.LoadAppPurchase");
                }
                finally
                {
                    this.listView.ResumeLayout();
                    this.activeButton.Visible = this.listView.Controls.Count > 0;

                    FireTabLoadChanged();
                }
            }
        }



        /// <summary>
        /// 检查IAP是否互斥
        /// </summary>
        private bool CheckMutexInAppPurchase(IInAppPurchase purchase)
        {
            bool isCurrentProduction = string.Equals(purchase.OwnerProduction.Id, productId);

            // A licensed mutex id blocks a purchase owned by another production outright. For one
            // owned by the current production, it blocks only when the id starts with productId.
            // Example: with productId p.a and owner p.a, a licensed p.a.pro blocks it, but a
            // licensed q.x alone does not.
            if (purchase.MutexInAppPurchase != null && purchase.MutexInAppPurchase.Length > 0)
            {
                foreach (string id in purchase.MutexInAppPurchase)
                {
                    if (lecenseIds.Contains(id))
                    {
                        if (!isCurrentProduction || id.StartsWith(productId))
                            return true;
                    }
                }
            }


            // Also blocked when productId appears in the purchase's MutexProductions. This match
            // is exact and case-sensitive, unlike IsMutex used by LoadApps.
            if (purchase.MutexProductions != null && purchase.MutexProductions.Length > 0)
            {
                foreach (string id in purchase.MutexProductions)
                {
                    if (string.Equals(id, productId))
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Load invalid licenses.
        /// </summary>
        public void LoadInvalidLicenses()
        {
            lock (syncLock)
            {
                this.listView.SuspendLayout();

                try
                {
                    this.listView.Controls.Clear();

                    IMember member = ServicesCenter.CurrentMember;

                    if (member.Licenses != null && member.Licenses.Count > 0)
                    {
                        for (int i = 0; i < member.Licenses.Count; i++)
                        {
                            IInAppPurchaseLicense license = member.Licenses[i];

                            // Any status other than OK counts as invalid. Licenses with
                            // AuthDisplay false are never listed.
                            if (license.Check(string.Empty) != AuthorizationStatus.OK && license.AuthDisplay)
                            {
                                InvalidItemControl item = new InvalidItemControl(license);
                                this.listView.Controls.Add(item);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex, "ListPage.LoadInvalidLicenses");
                }
                finally
                {
                    this.listView.ResumeLayout();
                    this.activeButton.Visible = this.listView.Controls.Count > 0;

                    // Chooses between two skin names depending on whether any invalid-license row
                    // was added. This is set before TabLoadCompleted, so listeners see the final
                    // look.
                    this.activeButton.BackgroundSkin = activeButton.Visible ? "ButtonNewsNav" : "ButtonLicenseNav";
                    FireTabLoadChanged();
                }
            }
        }

        /// <summary>
        /// Load valid licenses.
        /// </summary>
        public void LoadValidLicenses(GButton clickButton = null)
        {
            // Reloads the current production's in-app purchases from the local file inside the
            // lock but before try. An exception there reaches the caller with layout not suspended
            // and the panel unchanged.
            lock (syncLock)
            {
                ServicesCenter.CurrenProduction.InAppPurchases.LoadFormLocalFile();
                this.listView.SuspendLayout();

                try
                {
                    this.listView.Controls.Clear();

                    IMember member = ServicesCenter.CurrentMember;

                    if (member.Licenses != null && member.Licenses.Count > 0)
                    {
                        for (int i = 0; i < member.Licenses.Count; i++)
                        {
                            IInAppPurchaseLicense license = member.Licenses[i];

                            if (license.Check(string.Empty) == AuthorizationStatus.OK && license.AuthDisplay)
                            {
                                ValidItemControl item = new ValidItemControl(license);
                                this.listView.Controls.Add(item);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex, "ListPage.LoadValidLicenses");
                }
                finally
                {
                    this.listView.ResumeLayout();
                    this.activeButton.Visible = this.listView.Controls.Count > 0;

                    // Selects this tab and raises TabLoadCompleted only when rows exist and either
                    // no button was passed or the passed button is this page's own. Passing any
                    // other GButton leaves the selection unchanged and raises nothing.
                    if (this.activeButton.Visible)
                    {
                        if (clickButton == null || activeButton == clickButton)
                        {
                            this.activeButton.PerformClick();
                            FireTabLoadChanged();
                        }
                    }
                }
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private WUL.Ctrls.GFlowLayoutPanel listView;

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listView = new WUL.Ctrls.GFlowLayoutPanel();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.Margin = new System.Windows.Forms.Padding(0);
            this.listView.Name = "listView";
            this.listView.ScrollBars = WUL.Ctrls.GScrollBars.Vertical;
            this.listView.Size = new System.Drawing.Size(696, 200);
            this.listView.TabIndex = 6;
            this.listView.TabStop = true;
            // 
            // ValidPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.GControls.Add(this.listView);
            this.Name = "ValidPage";
            this.Size = new System.Drawing.Size(696, 200);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
