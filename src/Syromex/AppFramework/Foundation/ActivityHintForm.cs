using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using WUL.Ctrls;
using WUL.Forms;

namespace Syromex.AppFramework.Foundation
{
    /// <summary>
    /// A bubble pop-up showing a web page in the bottom-right corner of the screen. It appears only
    /// once the page has loaded, closes itself after the given duration, and closes at once on
    /// "waf://close", a page load error or a new-window request.
    /// </summary>
    public partial class ActivityHintForm : GHostForm
    {
        private readonly int id;
        private readonly int durationMilliseconds;
        private bool isClosed = false;

        public ActivityHintForm(int durationMilliseconds, int id, string title)
        {
            InitializeComponent();
            this.id = id;
            this.durationMilliseconds = durationMilliseconds;
            this.Text = title ?? String.Empty;
            // A duration of 0 or less leaves the bubble open until the user or the page closes it.
            if (durationMilliseconds > 0)
            {
                this.closeTimer.Interval = durationMilliseconds;
            }
            this.webBrowser.WindowFloating = false;
            // Browser setup is done before the handlers are attached.
            WBHelper.InitBrowser();
            this.webBrowser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser_DocumentCompleted);
            this.webBrowser.Navigating += new WebBrowserNavigatingEventHandler(webBrowser_Navigating);
            this.webBrowser.NavigateError += new WebBrowserNavigateErrorEventHandler(webBrowser_NavigateError);
            this.webBrowser.NewWindow2 += new WebBrowserNewWindow2EventHandler(webBrowser_NewWindow2);
            this.webBrowser.WindowClosing += new CancelEventHandler(webBrowser_WindowClosing);
            this.webBrowser.Quit += new EventHandler(webBrowser_Quit);
        }

        public void Navigate(string url)
        {
            // The window handle is created before navigating, so a page that fails to load can
            // still close the hidden form by WM_CLOSE, which raises FormClosed for BubblePop.
            _ = this.Handle;
            this.webBrowser.Navigate(url);
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The bubble sits in the bottom-right corner of the working area, above the taskbar;
            // the size is final here because BubblePop sets it before navigating.
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            this.Location = new Point(area.Right - this.Width, area.Bottom - this.Height);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The timer is stopped before hiding so no tick can close the form a second time.
            this.closeTimer.Stop();
            this.Hide();
            this.webBrowser.Hide();
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Guards against the close work running twice.
            if (isClosed) return;

            base.OnFormClosed(e);

            try
            {
                isClosed = true;
                this.webBrowser.Stop();
            }
            catch (Exception ex)
            {
                Trace.Write(ex, "ActivityHintForm.OnClosed(" + id + ")");
            }
        }

        private void closeTimer_Tick(object sender, EventArgs e)
        {
            this.closeTimer.Stop();
            this.Close();
        }

        private void PostClose()
        {
            // WM_CLOSE is posted rather than sent, so the form closes after the browser event
            // returns.
            this.Hide();
            Win32NativeMethods.PostMessage(new HandleRef(null, this.Handle), (int)Win32NativeMethods.WindowsMessages.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
        }

        private void webBrowser_WindowClosing(object sender, CancelEventArgs e)
        {
            this.Close();
        }

        private void webBrowser_Quit(object sender, EventArgs e)
        {
            this.Close();
        }

        private void webBrowser_NewWindow2(object sender, WebBrowserNewWindow2EventArgs e)
        {
            // Pages never open a new browser window; the link is handed to WBHelper.OpenUrl and the
            // bubble closes.
            e.Cancel = true;
            WBHelper.OpenUrl(e.Url.OriginalString, false);
            PostClose();
        }

        private void webBrowser_NavigateError(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            // Only a failure of the top-level page closes the bubble; errors on sub-resources with
            // other URLs are ignored.
            if (webBrowser.Url == null || webBrowser.Url.OriginalString == e.Url.OriginalString)
            {
                PostClose();
            }
        }

        /// <summary>
        /// Returns true for the custom schemes, whose navigation is cancelled. "waf://close" closes
        /// the bubble.
        /// </summary>
        private bool CheckUri(Uri uri)
        {
            bool result = false;
            if (string.Equals(uri.Scheme, "syromex", StringComparison.CurrentCultureIgnoreCase)
                || string.Equals(uri.Scheme, "waf", StringComparison.CurrentCultureIgnoreCase))
            {
                result = true;
                webBrowser.Stop();
                if (uri.AbsoluteUri.StartsWith("waf://close", StringComparison.CurrentCultureIgnoreCase))
                {
                    if (!this.IsDisposed && !this.Disposing)
                    {
                        PostClose();
                    }
                }
            }
            return result;
        }

        private void webBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            e.Cancel = CheckUri(e.Url);
        }

        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Script errors are marked handled so no error dialog appears.
            if (this.webBrowser.Document != null)
            {
                this.webBrowser.Document.Window.Error += new HtmlElementErrorEventHandler(webBrowser_Window_Error);
            }
            if (webBrowser.ReadyState == WebBrowserReadyState.Complete && webBrowser.Url != WBHelper.BlankUri)
            {
                if (webBrowser.Document != null && webBrowser.Document.Body != null)
                {
                    webBrowser.Document.Body.Style = "overflow:hidden";
                }
                // The bubble is shown only after real content loads, and its duration counts from
                // then.
                if (!this.IsDisposed && !this.Disposing && !this.Visible)
                {
                    this.Show();
                    if (durationMilliseconds > 0)
                    {
                        this.closeTimer.Start();
                    }
                }
            }
        }

        private void webBrowser_Window_Error(object sender, HtmlElementErrorEventArgs e)
        {
            e.Handled = true;
        }
    }
}
