/*
 * Runs a product's uninstaller, optionally showing an uninstall page first. BeginUnInstall reads
 * pid and path from a query string. With both present, the singleton's Init stores them, and
 * Uninstall either shows a PurchaseForm through the main dispatcher or starts the uninstaller at
 * once when there is no pop-up or the lookup throws. With only a path, it starts that path
 * directly. proForms holds the ids whose uninstall form is open, so a repeat request for the same
 * product is ignored until that form closes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using Syromex.AppFramework.Services;
using Microsoft.Win32;

namespace Syromex.AppFramework.Foundation
{
    internal class UnInstallProduction
    {
        private string productionId;
        private string uninstallexe;
        PurchaseForm purchaseForm;

        #region Static API
        public static void BeginUnInstall(string query)
        {
            // Example: "pid=a&path=b" calls Init("a", "b"), and "path=b" alone runs b without
            // /SILENT. A query with no path does nothing.
            System.Collections.Specialized.NameValueCollection queryValues = WBHelper.ParseQueryString(query, Encoding.UTF8);
            string pid = queryValues["pid"];
            string uninstaller = queryValues["path"];
            if (string.IsNullOrEmpty(pid) || string.IsNullOrEmpty(uninstaller))
            {
                if (!string.IsNullOrEmpty(uninstaller))
                {
                    Instance.Uninstall(uninstaller, false);
                }
            }
            else
            {
                Instance.Init(pid, uninstaller);
            }
        }
        #endregion


        #region Singletone

        /// <summary>
        /// Created eagerly, so every static entry point shares one object and therefore one
        /// proForms list and one set of stored fields.
        /// </summary>
        private static UnInstallProduction instance = new UnInstallProduction();
        public static UnInstallProduction Instance
        {
            get { return instance; }
        }
        #endregion

        public void Init(string productionId, string uninstallexe)
        {
            // Returns before the stored id and path are overwritten, so an open form keeps its own
            // values.
            if (proForms.Contains(productionId))
            {
                return;
            }
            this.productionId = productionId;
            this.uninstallexe = uninstallexe;
            if (!string.IsNullOrEmpty(productionId) && !string.IsNullOrEmpty(uninstallexe))
            {
                Uninstall();
            }
        }
        void Uninstall()
        {
            bool runUninstaller = false;
            try
            {
                IPopUp pop = ServicesCenter.GetUnInstallPopUp(true, productionId);
                if (pop != null)
                {
                    // The form is built through the main dispatcher rather than on the calling
                    // thread.
                    Program.MainDispatcher.Invoke(WUL.Threading.DispatcherPriority.Normal, new ShowUnInstallDialogProc(ShowUnInstallPopUpWorker),
                          productionId, pop.URL, pop.ID, pop.TITLE);
                }
                else
                {
                    runUninstaller = true;
                }

            }
            catch (Exception ex)
            {
                // Any failure while fetching or showing the pop-up falls back to starting the
                // uninstaller.
                runUninstaller = true;
                Trace.WriteLine(ex);
            }
            if (runUninstaller)
                Uninstall(uninstallexe, false);
        }

        List<string> proForms = new List<string>();
        delegate void ShowUnInstallDialogProc(string productionId, string url, int id, string title);
        void ShowUnInstallPopUpWorker(string productionId, string url, int id, string title)
        {
            // The id is added before the form is built, so a second Init for the same product
            // returns early. Setting the current product first may switch the UI language used for
            // the form's title. A blank title falls back to INF_UNINSTALL formatted with the
            // product name.
            proForms.Add(productionId);
            ServicesCenter.CurrenProductionId = productionId;
            IProduction production = ServicesCenter.CurrenProduction;
            ServicesCenter.ActiveLanguage = production.Language;
            purchaseForm = new PurchaseForm(production, PurchaseFormPage.Uninstall);
            purchaseForm.ShowInTaskbar = true;
            purchaseForm.Text = string.IsNullOrEmpty(title) ? string.Format(Languages.INF_UNINSTALL, production.Name) : title;
            purchaseForm.FormClosed += new FormClosedEventHandler(frm_FormClosed);
            purchaseForm.Navigate(url);

        }
        private void frm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removes the closed form's id; if the sender is not a PurchaseForm, the whole list is
            // cleared.
            PurchaseForm frm = sender as PurchaseForm;
            if (frm != null)
                proForms.Remove(frm.productionId);
            else
                proForms.Clear();
        }

        private void Uninstall(string uninstallexe, bool isSilent)
        {
            try
            {
                // Closes and drops any remaining purchase form and its proForms entry before
                // launching, so no uninstall page stays open once the uninstaller starts.
                if (purchaseForm != null)
                {
                    proForms.Remove(purchaseForm.productionId);
                    if (!purchaseForm.IsDisposed && !purchaseForm.Disposing)
                    {
                        purchaseForm.Close();
                    }
                    purchaseForm = null;
                }
                FormHelper.AllowSetForegroundWindow();
                if (isSilent)
                {
                    // 通知安装器卸载时不弹出反馈窗口 
                    try
                    {
                        // Reselecting the stored product through this setter can also switch the
                        // active language.
                        ServicesCenter.CurrenProductionId = productionId;
                        IProduction pro = ServicesCenter.CurrenProduction;
                        if (pro != null)
                        {
                            // The key path is built by appending the product's PID directly after
                            // "Software\\Syromex". Registry errors are swallowed by the empty
                            // catch, so the silent launch still happens.
                            using (RegistryKey backkey = Registry.LocalMachine.OpenSubKey("Software\\Syromex" + pro.PID, true))
                            {
                                if (backkey != null)
                                    backkey.SetValue("JumpType", "1");
                            }
                        }
                    }
                    catch { }
                    Process.Start(uninstallexe, "/SILENT");
                }
                else
                {
                    Process.Start(uninstallexe);
                }
            }
            catch (Exception ex)
            {
                // Launch failures are only traced and are not reported to the caller.
                Trace.WriteLine(ex, "UnInstallProduction.Uninstall()");
            }
        }
        public void Uninstall(bool isSilent)
        {
            // Uses the path stored by Init, and does nothing when no path has been stored.
            if (string.IsNullOrEmpty(this.uninstallexe))
                return;
            Uninstall(this.uninstallexe, isSilent);
        }
    }
}
