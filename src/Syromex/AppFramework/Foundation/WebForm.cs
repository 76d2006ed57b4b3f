using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WUL.Ctrls;
using WUL.Forms;

namespace Syromex.AppFramework.Foundation
{
  public class WebForm : GHostForm
  {
    private IContainer components;
    private GWebBrowser webBrowser;
    internal GProgressBar progressBar;
    /// <summary>
    /// Lets OnFormClosed do its work only once.
    /// </summary>
    private bool isClosed = false;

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
      this.webBrowser = new WUL.Ctrls.GWebBrowser();
      this.progressBar = new WUL.Ctrls.GProgressBar();
      this.SuspendLayout();
      
      // 
      // webBrowser
      // 
      this.webBrowser.AllowWebBrowserDrop = false;
      this.webBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
      this.webBrowser.IsWebBrowserContextMenuEnabled = false;
      this.webBrowser.Location = new System.Drawing.Point(12, 15);
      this.webBrowser.Name = "webBrowser";
      this.webBrowser.ScriptErrorsSuppressed = true;
      this.webBrowser.ScrollBarsEnabled = false;
      this.webBrowser.Size = new System.Drawing.Size(497, 381);
      this.webBrowser.TabIndex = 1;
      this.webBrowser.TabStop = true;
      // 
      // progressBar
      // 
      this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.progressBar.Location = new System.Drawing.Point(11, 15);
      this.progressBar.Margin = new System.Windows.Forms.Padding(0);
      this.progressBar.Maximum = 60;
      this.progressBar.Name = "progressBar";
      this.progressBar.ShowPercent = false;
      this.progressBar.Size = new System.Drawing.Size(499, 2);
      this.progressBar.TabStop = false;
      this.progressBar.Value = 50;
      this.progressBar.Visible = false;
      // 
      // WebForm
      // 
      this.AppearTransition.AnimateType = WUL.Forms.WindowAnimateType.None;
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(521, 408);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.FullSkin = true;
      this.GControls.Add(this.webBrowser);
      this.GControls.Add(this.progressBar);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "WebForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.SkinName = "WebForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Syromex";
      this.ResumeLayout(false);

    }
    #endregion

    public WebForm(int tipId, string title)
    {
      // This turns off the cross-thread check for every control in the process.
      Control.CheckForIllegalCrossThreadCalls = false;
      InitializeComponent();
      // A null title becomes an empty caption.
      this.Text = title ?? String.Empty;
      this.webBrowser.WindowFloating = false;
      WBHelper.InitBrowser();
      this.webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);
      this.webBrowser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(webBrowser_Navigating);
      this.webBrowser.NavigateError += new WebBrowserNavigateErrorEventHandler(webBrowser_NavigateError);
      this.webBrowser.NewWindow2 += new WebBrowserNewWindow2EventHandler(webBrowser_NewWindow2);
      this.webBrowser.WindowClosing += new CancelEventHandler(webBrowser_WindowClosing);
      this.webBrowser.Quit += new EventHandler(webBrowser_Quit);
    }

    /// <summary>
    /// The form shows itself, if hidden, only after the document finishes loading.
    /// </summary>
    public void Navigate(string urlString)
    {
      this.webBrowser.Navigate(urlString);
    }

    /// <summary>
    /// When set, this window is brought to the foreground as the form closes.
    /// </summary>
    internal Win32Window owner = null;
    protected override void WndProc(ref Message m)
    {
      // On WM_ENABLE the form re-enables itself whenever it is disabled, for example by a
      // modal dialog.
      if (m.Msg == (int)Win32NativeMethods.WindowsMessages.WM_ENABLE)
      {
        Win32Window main = new Win32Window(this.Handle);
        if (!IWin32WindowHelper.IsEnabled(main))
        {
          IWin32WindowHelper.Enabled(main);
        }
      }
      base.WndProc(ref m);
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      // Disposing the timer here stops ticks from touching the bar during teardown. The form and
      // the browser are hidden before the base close runs.
      if (owner != null)
			{
				Win32NativeMethods.SetForegroundWindow(new HandleRef(owner, owner.Handle));
			}
			if (timer != null)
			{
				timer.Dispose();
				timer = null;
			}
			this.Hide();
			this.webBrowser.Hide();
      base.OnFormClosing(e);
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
      if (isClosed) return;

      base.OnFormClosed(e);

			try
			{
        isClosed = true;
			}
			catch (Exception ex)
			{
				Trace.Write(ex, "ActivityHintForm.OnClosed");
			}
    }

    private void webBrowser_WindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // A script-initiated close closes the whole form.
      this.Close();
    }

    private void webBrowser_Quit(object sender, EventArgs e)
    {
      this.Close();
    }

    private void webBrowser_NewWindow2(object sender, WebBrowserNewWindow2EventArgs e)
    {
      // Cancelling keeps the browser from opening its own window; the URL goes to WBHelper.OpenUrl
      // instead, and this form closes.
      e.Cancel = true;
      WBHelper.OpenUrl(e.Url.OriginalString, false);
			this.Hide();
      // WM_CLOSE is posted rather than sent, so the form closes after the browser
      // event returns.
      Win32NativeMethods.PostMessage(new HandleRef(null, this.Handle), (int)Win32NativeMethods.WindowsMessages.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
    }

    private void webBrowser_NavigateError(object sender, WebBrowserNavigateErrorEventArgs e)
    {
      // Only a failure for the browser's current URL closes the form. Errors for other URLs, such
      // as a frame or a sub-resource, are ignored.
      if (webBrowser.Url.OriginalString == e.Url.OriginalString)
      {
        this.Hide();
        Win32NativeMethods.PostMessage(new HandleRef(null, this.Handle), (int)Win32NativeMethods.WindowsMessages.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
      }
    }

    private bool CheckUri(Uri uri)
    {
      bool result = false;
      if (string.Equals(uri.Scheme, "syromex", StringComparison.CurrentCultureIgnoreCase)
          || string.Equals(uri.Scheme, "Syromex", StringComparison.CurrentCultureIgnoreCase)
          || string.Equals(uri.Scheme, "waf", StringComparison.CurrentCultureIgnoreCase))
      {
        result = true;
        webBrowser.Stop();
        if (uri.AbsoluteUri.StartsWith("waf://close", StringComparison.CurrentCultureIgnoreCase)
            || uri.AbsoluteUri.StartsWith("WAF://close", StringComparison.CurrentCultureIgnoreCase))
        {
          WBHelper.ParseQueryString(uri.Query, Encoding.Default);
          if (!this.IsDisposed && !this.Disposing)
          {
            this.Hide();
            Win32NativeMethods.PostMessage(new HandleRef(null, this.Handle), (int)Win32NativeMethods.WindowsMessages.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
            return result;
          }
        }
        ClearCache();
      }
      return result;
    }

    private void ClearCache()
    {
      // Skipped when the browser is already on the blank page. The blank navigation itself passes
      // CheckUri, so it is not cancelled.
      if (webBrowser.Url != WBHelper.BlankUri)
        webBrowser.Navigate(WBHelper.BlankUri);
    }

    private void webBrowser_Navigating(object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e)
    {
      // The bar starts even for navigations that CheckUri then cancels.
      ShowProgressBar();

      e.Cancel = CheckUri(e.Url);
    }

    private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
    {
      // Attached on every DocumentCompleted because each new document has its own window; script
      // errors are then marked handled.
      this.webBrowser.Document.Window.Error += new HtmlElementErrorEventHandler(webBrowser_Window_Error);
			// DocumentCompleted also fires for frames, so the bar hides only once the whole page
			// reports Complete.
			if (webBrowser.ReadyState == WebBrowserReadyState.Complete)
			{
        if (timer != null) timer.Dispose();
				this.progressBar.Visible = false;
        // Keeps a reset to the blank page from showing the form.
        if (webBrowser.Url != WBHelper.BlankUri)
        {
          webBrowser.Document.Body.Style = "overflow:hidden";
          if (!this.IsDisposed && !this.Disposing && !this.Visible)
          {
            this.Show();
          }
        }
			}
    }

    private void webBrowser_Window_Error(object sender, HtmlElementErrorEventArgs e)
    {
      e.Handled = true;
    }

    private void ShowProgressBar()
    {
			this.progressBar.Visible = true;
			this.progressBar.Value = 0;
			// Each navigation stops the previous 100 ms timer and starts a new one.
			if (this.timer != null)
				this.timer.Dispose();
			// With a due time of 0 and a 100 ms period, the first tick runs at once. Reaching 50
			// takes about 50 ticks, roughly five seconds.
			this.timer = new System.Threading.Timer(new TimerCallback(timer_Tick), null, 0, 100);
    }

		private System.Threading.Timer timer;

    /// <summary>
    /// Runs on a thread-pool thread, so the bar is changed only inside SafeInvoke.
    /// </summary>
    private void timer_Tick(object state)
    {
			try
			{
				// A disposed form runs nothing it is handed, so the timer stops here then.
				if ((this.IsDisposed || this.Disposing) && this.timer != null)
					this.timer.Dispose();
				// The bar creeps, on the UI thread, to Maximum minus 10 (50 of 60) and stops there
				// until the document completes; exceptions from a closing form are swallowed.
				SafeInvoke(new MethodInvoker(delegate
				{
					if (!this.IsDisposed && !this.Disposing && this.progressBar.Value < this.progressBar.Maximum - 10)
					{
						this.progressBar.Value += 1;
					}
					else if (this.timer != null)
						this.timer.Dispose();
				}));
			}
			catch
			{
			}
    }
  }
}
