/*
 * Shows a borderless, fixed-size embedded browser that loads the given absolute URL and watches
 * each navigation to decide how the dialog ends. Some scheme and address prefixes from the string
 * table cancel the dialog. Another prefix triggers parsing of the query string, which must contain
 * one parameter of exactly 32 characters and pass VerifySignature. On success Result is filled and
 * the form closes with OK; on failure it closes with Abort. Result is only assigned on the OK
 * path, so callers should read it only after an OK result.
 */
namespace A
{
    using System;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    internal class AuthorizationForm : Form
    {
        private WebBrowser browser;
        private IContainer components;

        /// <summary>
        /// The URL must be absolute, because a relative string makes the Uri constructor throw
        /// before either event handler is attached.
        /// </summary>
        public AuthorizationForm(string strUrl)
        {
            this.InitializeComponent();
            FKM.Initialize();
            this.browser.Url = new Uri(strUrl, UriKind.Absolute);
            this.browser.Navigating += new WebBrowserNavigatingEventHandler(this.OnNavigating);
            this.browser.NewWindow += new CancelEventHandler(this.OnNewWindow);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.browser = new WebBrowser();
            base.SuspendLayout();
            this.browser.Dock = DockStyle.Fill;
            this.browser.IsWebBrowserContextMenuEnabled = false;
            this.browser.Location = new Point(0, 0);
            this.browser.MinimumSize = new Size(20, 20);
            this.browser.Name = StringTable.Get(0xab1);
            this.browser.ScriptErrorsSuppressed = true;
            this.browser.ScrollBarsEnabled = false;
            this.browser.Size = new Size(410, 0x1db);
            this.browser.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(410, 0x1db);
            base.ControlBox = false;
            base.Controls.Add(this.browser);
            base.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.Get(0xac6);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringTable.Get(0xac6);
            base.ResumeLayout(false);
        }

        public SLM Result { get; private set; }

        /// <summary>
        /// Cancels opening a new window when the status text, obtained from the sender through
        /// EOM.I, starts with a table prefix (case-insensitive). An empty status text lets the
        /// window open.
        /// </summary>
        private void OnNewWindow(object sender, CancelEventArgs e)
        {
            string statusText = EOM.I(sender).StatusText;
            if (!string.IsNullOrEmpty(statusText) && statusText.StartsWith(StringTable.Get(0xad5), StringComparison.OrdinalIgnoreCase))
            {
                e.Cancel = true;
            }
        }

        private void OnNavigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // This branch does not return, so after Close the address-prefix checks below still
            // run for the same URL.
            if (string.Equals(e.Url.Scheme, StringTable.Get(0xadc), StringComparison.CurrentCultureIgnoreCase))
            {
                e.Cancel = true;
                base.DialogResult = DialogResult.Cancel;
                base.Close();
            }
            string originalString = e.Url.OriginalString;
            if (string.IsNullOrEmpty(originalString))
            {
                return;
            }
            if (originalString.StartsWith(StringTable.Get(0xaf4), StringComparison.OrdinalIgnoreCase))
            {
                e.Cancel = true;
                base.DialogResult = DialogResult.Cancel;
                base.Close();
                return;
            }
            if (originalString.StartsWith(StringTable.Get(0xb16), StringComparison.OrdinalIgnoreCase))
            {
                e.Cancel = true;
                NameValueCollection values = FKM.I(e.Url.Query, Encoding.Default);
                string str2 = values[StringTable.Get(0xb0b)];
                // The 32-character length check runs before the signature is recomputed. A missing
                // value, a wrong length or a failed signature each close with Abort and leave
                // Result unset.
                if (string.IsNullOrEmpty(str2) || (str2.Length != 0x20) || !this.VerifySignature(values))
                {
                    base.DialogResult = DialogResult.Abort;
                    base.Close();
                    return;
                }
                this.Result = new SLM();
                this.Result.I(values[StringTable.Get(0x918)]);
                this.Result.Z(values[StringTable.Get(0x969)]);
                this.Result.AB(values[StringTable.Get(0xae3)]);
                // The list defaults to DOM.I(0) when the parameter is absent or empty. Otherwise
                // it is the comma-split value, so "a,,b" gives three entries, one of them empty.
                string[] strArray = DOM.I(0);
                if (!string.IsNullOrEmpty(values[StringTable.Get(0x8f3)]))
                {
                    strArray = values[StringTable.Get(0x8f3)].Split(new char[] { ',' });
                }
                this.Result.I(strArray);
                base.DialogResult = DialogResult.OK;
                base.Close();
            }
        }

        /// <summary>
        /// Returns false at once when the required parameter is missing. Otherwise it builds a text
        /// from a table prefix, the Base64 of that parameter's UTF-8 bytes, a separator, and the
        /// Base64 of IMM.I applied to all other pairs, then a suffix. The Base64 of that whole text
        /// goes through LHM.I and is upper-cased. The result must equal the 32-character parameter,
        /// compared ordinally and case-sensitively.
        /// </summary>
        private bool VerifySignature(NameValueCollection values)
        {
            string str = values[StringTable.Get(0xb35)];
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            // Expected value used if the loop finds no parameter named like the 32-character one.
            string str2 = NNM.I;
            StringBuilder builder = new StringBuilder(StringTable.Get(0xb48));
            builder.Append(Convert.ToBase64String(Encoding.UTF8.GetBytes(str)));
            builder.Append(StringTable.Get(0xb6f));
            StringBuilder builder2 = new StringBuilder(StringTable.Get(0x966));
            // Pairs are appended in the collection's order, so the order of the query parameters
            // changes the signed text.
            foreach (string str4 in values)
            {
                if (!string.Equals(StringTable.Get(0xb0b), str4, StringComparison.OrdinalIgnoreCase))
                {
                    builder2.AppendFormat(StringTable.Get(0x8c2), str4, values[str4]);
                    continue;
                }
                str2 = values[str4];
            }
            string s = IMM.I(builder2.ToString().TrimEnd(new char[] { ',' }), StringTable.Get(0x831));
            builder.Append(Convert.ToBase64String(Encoding.UTF8.GetBytes(s)));
            builder.Append(StringTable.Get(0xb82));
            string strB = LHM.I(Convert.ToBase64String(Encoding.UTF8.GetBytes(builder.ToString())), Encoding.UTF8).ToUpper();
            return string.Equals(str2, strB);
        }

        /// <summary>
        /// Escape without Ctrl or Alt sets DialogResult to Cancel, which closes a modally shown
        /// form; Shift is not checked.
        /// </summary>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (((e.KeyData & (Keys.Control | Keys.Alt)) == Keys.None) && (e.KeyCode == Keys.Escape))
            {
                base.DialogResult = DialogResult.Cancel;
            }
        }
    }
}
