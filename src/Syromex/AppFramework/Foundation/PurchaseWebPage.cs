/*
 * Hosts a browser inside a PurchaseForm and turns syromex and waf links into commands for that
 * form instead of pages. Every navigation shows a thin progress bar moved by a thread-pool timer.
 * A completed top-level document fills the bar, redocks the browser and raises DocumentCompleted
 * for any page but the blank one. The hosting form is looked up through FindForm and cached, and
 * the browser handlers share it with the timer and the uninstall error flag.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using WUL.Ctrls;
using Syromex.AppFramework.Common;
using System.Threading;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Syromex.AppFramework.Foundation
{
    [ToolboxItem(false)]
    public class PurchaseWebPage : GUserControl
    {
        /// <summary>
        /// The page this control serves; only Uninstall changes what a navigation error does.
        /// </summary>
        private PurchaseFormPage page;
        private System.ComponentModel.IContainer components = null;
        protected internal WUL.Ctrls.GWebBrowser webBrowser;
        internal WUL.Ctrls.GProgressBar progressBar;

        public PurchaseWebPage(PurchaseFormPage page)
        {
            InitializeComponent();

            this.page = page;
            this.webBrowser.WindowFloating = true;
            this.webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);
            this.webBrowser.Navigating += new WebBrowserNavigatingEventHandler(webBrowser_Navigating);
            this.webBrowser.NavigateError += new WebBrowserNavigateErrorEventHandler(webBrowser_NavigateError);

            this.webBrowser.WindowClosing += new CancelEventHandler(webBrowser_WindowClosing);
            this.webBrowser.Quit += new EventHandler(webBrowser_Quit);
            this.webBrowser.NewWindow2 += new WebBrowserNewWindow2EventHandler(webBrowser_NewWindow2);

            // Focus moving into the browser activates the hosting form.
            webBrowser.GotFocus += new EventHandler(webBrowser_GotFocus);
        }

        void webBrowser_GotFocus(object sender, EventArgs e)
        {
            PurchaseForm.Activate();
        }

        void webBrowser_NewWindow2(object sender, WebBrowserNewWindow2EventArgs e)
        {
            // New windows are cancelled and their address is passed to WBHelper.OpenUrl instead.
            e.Cancel = true;
            WBHelper.OpenUrl(e.Url.OriginalString, false);
        }
        void webBrowser_WindowClosing(object sender, CancelEventArgs e)
        {
            // A page script closing its window closes the whole hosting form.
            this.PurchaseForm.Close();
            
        }
        void webBrowser_Quit(object sender, EventArgs e)
        {
            this.PurchaseForm.Close();
            
        }
        /// <summary>
        /// Raised only for non-blank documents, and not at all once an uninstall navigation error
        /// has set unInstallError.
        /// </summary>
        public event EventHandler DocumentCompleted;
        void webBrowser_NavigateError(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            // On the uninstall page, a failed navigation to anything but a waf link hides and
            // closes a live, visible form and then runs the uninstall directly; any failure here
            // blocks later DocumentCompleted events.
            if (page == PurchaseFormPage.Uninstall)
            {
                if (!string.Equals(e.Url.Scheme, "waf", StringComparison.CurrentCultureIgnoreCase))
                {
                    if (this.PurchaseForm != null && IWin32WindowHelper.IsVisible(purchaseForm) && !purchaseForm.Disposing && !purchaseForm.IsDisposed)
                    {
                        purchaseForm.Hide();
                        purchaseForm.Close();
                    }
                    UnInstallProduction.Instance.Uninstall(false);
                }
                unInstallError = true;
            }
        }

        void webBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // The bar restarts on every navigation, including the blank page that ClearCache
            // loads.
            this.ShowProgressBar();
            this.PurchaseForm.IsLoading = true;
            // CheckUri acts on custom links and returns true, so the browser never tries to load
            // them.
            e.Cancel = this.CheckUri(e.Url);
            
            // Set the first time a cart address is requested and stays true afterwards.
            if (e.Url.AbsoluteUri.Contains("/embed/myCart/") && !isLoadCar)
            {
                isLoadCar = true;
            }
        }
   
        #region webPage load timer
        bool isLoadCar = false;
        bool unInstallError = false;
        System.Threading.Timer timer;
        /// <summary>
        /// The browser is undocked and moved down 2 px so the 2 px bar above it shows. The previous
        /// timer is disposed so only one ticks, and the new one fires at once and then every 100
        /// ms. With Maximum 60 the bar fills after about 60 ticks, some six seconds, if no document
        /// completes first.
        /// </summary>
        private void ShowProgressBar()
        {
            this.webBrowser.Dock = DockStyle.None;
            this.webBrowser.Location = new Point(0, 2);

            this.progressBar.Value = 0;
            if (timer != null)
                timer.Dispose();
            timer = new System.Threading.Timer(timer_Tick, null, 0, 100);
        }
        /// <summary>
        /// This runs on a thread-pool thread and moves the bar on the UI thread. The timer disposes
        /// itself once the bar is full or the control is disposed.
        /// </summary>
        private void timer_Tick(object state)
        {
            // A disposed control runs nothing it is handed, so the timer stops here then.
            if ((IsDisposed || Disposing) && timer != null)
                timer.Dispose();
            // The value changes on the UI thread; once the bar reaches Maximum the timer disposes
            // itself, and the full bar stays until the next navigation.
            this.SafeBeginInvoke(new MethodInvoker(delegate
            {
                if (progressBar.Value < progressBar.Maximum && !IsDisposed && !Disposing)
                {
                    progressBar.Value ++;
                }
                else
                {
                    if (timer != null)
                    {
                        timer.Dispose();
                    }
                }
            }));
        }
        #endregion

        #region load completed

        void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // A handler is attached to the window of each loaded document so its script errors are
            // marked handled.
            webBrowser.Document.Window.Error += new HtmlElementErrorEventHandler(webBrowser_Window_Error);
            // Frames raise DocumentCompleted too; only a browser in the Complete state ends the
            // load.
            if (this.webBrowser.ReadyState == WebBrowserReadyState.Complete)
            {
                if (timer != null)
                {
                    timer.Dispose();
                }
                this.progressBar.Value = progressBar.Maximum;
                
                this.webBrowser.Location = new Point(0, 0);
                this.webBrowser.Dock = DockStyle.Fill;
                this.PurchaseForm.IsLoading = false;

                // The blank page that ClearCache loads ends loading but notifies neither the form
                // nor listeners.
                if (this.webBrowser.Url != WBHelper.BlankUri)
                {
                    this.purchaseForm.WebPageLoadingFinish();
                    if (null != DocumentCompleted && !unInstallError)
                    {
                        DocumentCompleted(sender, e);                        
                    }
                }
            }
        }

        void webBrowser_Window_Error(object sender, HtmlElementErrorEventArgs e)
        {
            // Marking the error handled keeps the browser's default script error handling from
            // running.
            e.Handled = true;
        }
        #endregion
        internal void ClearCache()
        {
            // Unloads the current page by going to the blank address; nothing happens if it is
            // already blank.
            if (this.webBrowser.Url != WBHelper.BlankUri)
            {
                this.webBrowser.Navigate(WBHelper.BlankUri);
            }

        }

        
        internal  void Navigate(string urlString)
        {
            try
            {
                // A failing Navigate call is logged as an error and not passed on.
                webBrowser.Navigate(urlString);
            }
            catch (Exception e)
            {
                Loger.WriteLine("PurchaseWebPage Navigate Exception:"+e.ToString(), LogLevel.Error);
            }
        }

        private bool CheckUri(Uri uri)
        {
            // The comparisons ignore case, so each pair of checks matches the same scheme. Any
            // syromex or waf link cancels navigation.
            bool isCancel = String.Equals(uri.Scheme, "Syromex", StringComparison.CurrentCultureIgnoreCase) ||
                string.Equals(uri.Scheme, "syromex", StringComparison.CurrentCultureIgnoreCase) ||
                string.Equals(uri.Scheme, "waf", StringComparison.CurrentCultureIgnoreCase);
            if ( isCancel )
            {
                this.webBrowser.Stop();
                if ( uri.AbsoluteUri.StartsWith( "syromex://waf/paypal_order" , StringComparison.CurrentCultureIgnoreCase ) || uri.AbsoluteUri.StartsWith( "Syromex://waf/paypal_order" , StringComparison.CurrentCultureIgnoreCase ) )
                {

                    this.PurchaseForm.TopMost = false;
                    this.PurchaseForm.OpenPayUrl();
                }
                else
                {
                    if (uri.AbsoluteUri.StartsWith("waf://uninstall", StringComparison.CurrentCultureIgnoreCase) || uri.AbsoluteUri.StartsWith("WAF://uninstall", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (purchaseForm.Visible)
                        {
                            purchaseForm.Hide();
                        }
                        // WM_CLOSE is posted rather than sent, so the form closes only after this
                        // Navigating handler has returned.
                        WUL.Forms.Win32NativeMethods.PostMessage(new System.Runtime.InteropServices.HandleRef(null, purchaseForm.Handle),
                          (int)WUL.Forms.Win32NativeMethods.WindowsMessages.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                        // Returns before ClearCache, because the form is closing.
                        return isCancel;
                    }

                    if (uri.AbsoluteUri.StartsWith("waf://buy", StringComparison.CurrentCultureIgnoreCase) || uri.AbsoluteUri.StartsWith("WAF://buy", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // Query values are decoded with the system default encoding, and a missing
                        // key yields null.
                        NameValueCollection nvCollection = WBHelper.ParseQueryString(uri.Query, Encoding.Default);
                        PurchaseForm.productionId = nvCollection["app_id"]; ;
                        PurchaseForm.PurchaseId = nvCollection["function_id"];
                        PurchaseForm.PriceType = nvCollection["price_type"];
                        PurchaseForm.SetNumbers(nvCollection["qty"]);
                        PurchaseForm.SetLicense_ids(nvCollection["license_id"]);
                        int tmpLicenseId;
                        if (int.TryParse(nvCollection["license_id"], out tmpLicenseId))
                        {
                            PurchaseForm.license_id = tmpLicenseId;
                        }

                        PurchaseForm.ShowFeaturePage();
                    }
                    else if (uri.AbsoluteUri.StartsWith("waf://close", StringComparison.CurrentCultureIgnoreCase) || uri.AbsoluteUri.StartsWith("WAF://close", StringComparison.CurrentCultureIgnoreCase))
                    {
                        // If the form is already disposed or disposing, this falls through to
                        // ClearCache like the other links.
                        if (this.PurchaseForm != null && !purchaseForm.IsDisposed && !purchaseForm.Disposing)
                        {
                            purchaseForm.Hide();
                            WUL.Forms.Win32NativeMethods.PostMessage(new System.Runtime.InteropServices.HandleRef(null, purchaseForm.Handle),
                          (int)WUL.Forms.Win32NativeMethods.WindowsMessages.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                            return isCancel;
                        }
                    }
                    else
                    {
                        this.PurchaseForm.ShowProcessing();
                        this.PurchaseForm.CheckPayResult(this);
                    }
                }
                this.ClearCache();
            }
            return isCancel;
        }

        PurchaseForm purchaseForm;
        /// <summary>
        /// The first access looks up the containing form; while the control is not inside a
        /// PurchaseForm the result is null and the lookup is repeated on the next access.
        /// </summary>
        private PurchaseForm PurchaseForm
        {
            get
            {
                if (purchaseForm == null)
                {
                    this.purchaseForm = this.FindForm() as PurchaseForm;
                }
                return purchaseForm;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the 2 px progress bar across the top with Maximum 60; ShowProgressBar shifts the
        /// browser down to reveal it.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar = new WUL.Ctrls.GProgressBar();
            this.webBrowser = new WUL.Ctrls.GWebBrowser();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(0, 0);
            this.progressBar.Margin = new System.Windows.Forms.Padding(0);
            this.progressBar.Maximum = 60;
            this.progressBar.Name = "progressBar";
            this.progressBar.ShowPercent = false;
            this.progressBar.Size = new System.Drawing.Size(807, 2);
            this.progressBar.TabIndex = 1;
            this.progressBar.TabStop = false;
            this.progressBar.Value = 50;
            // 
            // webBrowser
            // 
            this.webBrowser.AllowWebBrowserDrop = false;
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(807, 497);
            this.webBrowser.TabStop = true;
            this.webBrowser.WebBrowserShortcutsEnabled = false;
            // 
            // PurchaseWebPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.GControls.Add(this.webBrowser);
            this.GControls.Add(this.progressBar);
            this.Name = "PurchaseWebPage";
            this.Size = new System.Drawing.Size(807, 497);
            this.ResumeLayout(false);
        }
    }
}
