// Stand-in for WUL.Forms.SkinForm: a plain WinForms Form that keeps the skin settings; with no skin art it keeps the system look.
using System;
using System.ComponentModel;
using System.Drawing.Text;
using System.Windows.Forms;
using WUL.Localization;

namespace WUL.Forms
{
    public class SkinForm : Form, ILocalizationContainer
    {
        private const int WM_NCACTIVATE = 0x0086;
        private const int WM_CLOSE = 0x0010;

        private static readonly WindowTransition defaultTransition = new WindowTransition();
        private readonly WindowTransition appearTransition = new WindowTransition();
        private Label captionLabel;
        private bool ncActive;

        public SkinForm()
        {
            appearTransition.AnimateType = defaultTransition.AnimateType;
        }

        /// <summary>
        /// Mono's Form.Show(owner) throws for an owner that is no control of this process (a
        /// product app's window passed by handle); such a form is shown without an owner.
        /// </summary>
        public new void Show(IWin32Window owner)
        {
            if (owner != null && Control.FromHandle(owner.Handle) == null)
            {
                base.Show();
                return;
            }
            base.Show(owner);
        }

        /// <summary>
        /// Text rendering for skinned text. Only stored; touches no window handle.
        /// </summary>
        public static TextRenderingHint DefaultTextRenderingHint { get; set; }

        /// <summary>
        /// Shared settings copied into each new form's AppearTransition.
        /// </summary>
        public static WindowTransition DefaultTransition
        {
            get { return defaultTransition; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WindowTransition AppearTransition
        {
            get { return appearTransition; }
        }

        /// <summary>
        /// Skin image name of the window frame; no frame is painted when SkinEngine has no image.
        /// </summary>
        [DefaultValue(null)]
        public string SkinName { get; set; }

        [DefaultValue(false)]
        public bool FullSkin { get; set; }

        [DefaultValue(true)]
        public bool CloseBox { get; set; } = true;

        /// <summary>
        /// Whether the non-client area is drawn active; already updated when a derived WndProc sees
        /// WM_NCACTIVATE after calling the base.
        /// </summary>
        [Browsable(false)]
        public bool NCActive
        {
            get { return ncActive; }
        }

        /// <summary>
        /// Label holding the caption text for a skin caption. Hidden and not placed on the form:
        /// without skin art the system caption shows Text.
        /// </summary>
        [Browsable(false)]
        public Control CaptionLabel
        {
            get
            {
                if (captionLabel == null)
                {
                    captionLabel = new Label();
                    captionLabel.Visible = false;
                    captionLabel.Text = Text;
                }
                return captionLabel;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (captionLabel != null)
            {
                captionLabel.Text = Text;
            }
            base.OnTextChanged(e);
        }

        protected override void OnActivated(EventArgs e)
        {
            ncActive = true;
            base.OnActivated(e);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            ncActive = false;
            base.OnDeactivate(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            OnShowWindow(new ShowWindowEventArgs(Visible));
        }

        protected virtual void OnShowWindow(ShowWindowEventArgs args)
        {
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_NCACTIVATE)
            {
                ncActive = m.WParam != IntPtr.Zero;
            }
            // Mono ignores WM_CLOSE for a form that another form's modal loop has disabled (a
            // bubble whose time is up while a dialog is open); Windows closes it.
            if (m.Msg == WM_CLOSE && !this.Enabled)
            {
                this.Enabled = true;
            }
            base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && captionLabel != null)
            {
                captionLabel.Dispose();
                captionLabel = null;
            }
            base.Dispose(disposing);
        }
    }
}
