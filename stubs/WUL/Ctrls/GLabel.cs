// Stand-in for WUL.Ctrls.GLabel: a Label with auto height, single-line ellipsis mode and tooltip.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WUL.Ctrls
{
    public class GLabel : Label
    {
        private bool autoHeight;
        private bool wordWrap = true;
        private string toolTip = string.Empty;
        private ToolTip tip;
        private bool visibleCore = true;
        private bool fitting;

        public GLabel()
        {
            this.UseCompatibleTextRendering = GControl.UseCompatibleTextRenderingDefault;
        }

        /// <summary>
        /// With a fixed width (AutoSize off) the height follows the wrapped text.
        /// </summary>
        public bool AutoHeight
        {
            get { return this.autoHeight; }
            set
            {
                this.autoHeight = value;
                FitHeight();
            }
        }

        /// <summary>
        /// False draws the text on one line, cut with an ellipsis.
        /// </summary>
        public bool WordWrap
        {
            get { return this.wordWrap; }
            set
            {
                this.wordWrap = value;
                FitHeight();
                Invalidate();
            }
        }

        public string ToolTip
        {
            get { return this.toolTip; }
            set
            {
                this.toolTip = value ?? string.Empty;
                if (this.tip == null && this.toolTip.Length > 0)
                {
                    this.tip = new ToolTip();
                }
                if (this.tip != null)
                {
                    this.tip.SetToolTip(this, this.toolTip);
                }
            }
        }

        public bool VisibleCore
        {
            get { return this.visibleCore; }
            set { this.Visible = value; }
        }

        protected override void SetVisibleCore(bool value)
        {
            this.visibleCore = value;
            base.SetVisibleCore(value);
        }

        private void FitHeight()
        {
            if (!this.autoHeight || this.fitting)
            {
                return;
            }
            this.fitting = true;
            try
            {
                SkinPaint.FitHeight(this, !this.wordWrap);
            }
            finally
            {
                this.fitting = false;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            FitHeight();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            FitHeight();
        }

        protected override void OnPaddingChanged(EventArgs e)
        {
            base.OnPaddingChanged(e);
            FitHeight();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            FitHeight();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // A label lower than one line shows its line cut, as WinForms does.
            int lineHeight = SkinPaint.LineHeight(this.Font);
            if (this.wordWrap && this.ClientSize.Height - this.Padding.Vertical >= lineHeight)
            {
                base.OnPaint(e);
                return;
            }
            Rectangle bounds = new Rectangle(this.Padding.Left, this.Padding.Top,
                this.ClientSize.Width - this.Padding.Horizontal, Math.Max(lineHeight, this.ClientSize.Height - this.Padding.Vertical));
            TextFormatFlags flags = SkinPaint.AlignFlags(this.TextAlign) | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis;
            if (!this.UseMnemonic)
            {
                flags |= TextFormatFlags.NoPrefix;
            }
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font, bounds, this.Enabled ? this.ForeColor : SystemColors.GrayText, flags);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.tip != null)
            {
                this.tip.Dispose();
                this.tip = null;
            }
            base.Dispose(disposing);
        }
    }
}
