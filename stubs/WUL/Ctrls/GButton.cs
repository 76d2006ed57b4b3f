// Stand-in for WUL.Ctrls.GButton: a Button with skin background and glyph, tooltip and grouped tab (Checked) state.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace WUL.Ctrls
{
    public class GButton : Button
    {
        private string backgroundSkin = string.Empty;
        private string glyphSkin = string.Empty;
        private bool useSysBackground = true;
        private string toolTip = string.Empty;
        private ToolTip tip;
        private bool visibleCore = true;
        private int groupIndex;
        private bool autoCheck;
        private bool isChecked;
        private Point pressOffset;
        private bool hover;
        private bool pressed;

        public GButton()
        {
            this.UseCompatibleTextRendering = GControl.UseCompatibleTextRenderingDefault;
        }

        public string BackgroundSkin
        {
            get { return this.backgroundSkin; }
            set
            {
                this.backgroundSkin = value ?? string.Empty;
                Invalidate();
            }
        }

        /// <summary>
        /// Icon skin drawn in the middle of the button (close, back, settings). Without a skin image
        /// a plain symbol stands in for the known glyphs.
        /// </summary>
        public string GlyphSkin
        {
            get { return this.glyphSkin; }
            set
            {
                this.glyphSkin = value ?? string.Empty;
                Invalidate();
            }
        }

        /// <summary>
        /// False means no system button face: the parent's background shows through behind the
        /// glyph and text.
        /// </summary>
        public bool UseSysBackground
        {
            get { return this.useSysBackground; }
            set
            {
                this.useSysBackground = value;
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

        /// <summary>
        /// Buttons with the same non-zero GroupIndex under one parent form a tab group: checking one
        /// unchecks the others.
        /// </summary>
        public int GroupIndex
        {
            get { return this.groupIndex; }
            set { this.groupIndex = value; }
        }

        /// <summary>
        /// A click checks the button (in a group) or toggles it (without a group).
        /// </summary>
        public bool AutoCheck
        {
            get { return this.autoCheck; }
            set { this.autoCheck = value; }
        }

        public bool Checked
        {
            get { return this.isChecked; }
            set
            {
                if (this.isChecked == value)
                {
                    return;
                }
                this.isChecked = value;
                if (value && this.groupIndex != 0 && this.Parent != null)
                {
                    foreach (Control child in this.Parent.Controls)
                    {
                        GButton button = child as GButton;
                        if (button != null && button != this && button.groupIndex == this.groupIndex)
                        {
                            button.Checked = false;
                        }
                    }
                }
                Invalidate();
            }
        }

        /// <summary>
        /// Offset of the text and glyph while the button is pressed.
        /// </summary>
        public Point PressOffset
        {
            get { return this.pressOffset; }
            set { this.pressOffset = value; }
        }

        protected override void SetVisibleCore(bool value)
        {
            this.visibleCore = value;
            base.SetVisibleCore(value);
        }

        protected override void OnClick(EventArgs e)
        {
            if (this.autoCheck)
            {
                this.Checked = this.groupIndex != 0 || !this.isChecked;
            }
            base.OnClick(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            this.hover = true;
            base.OnMouseEnter(e);
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.hover = false;
            base.OnMouseLeave(e);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            if (mevent.Button == MouseButtons.Left)
            {
                this.pressed = true;
                Invalidate();
            }
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            this.pressed = false;
            Invalidate();
            base.OnMouseUp(mevent);
        }

        private int State
        {
            get
            {
                if (!this.Enabled)
                {
                    return 3;
                }
                if (this.pressed || this.isChecked)
                {
                    return 2;
                }
                return this.hover ? 1 : 0;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            if (this.useSysBackground || this.Parent == null)
            {
                base.OnPaintBackground(pevent);
                return;
            }
            // No button face: paint what the parent shows behind this button.
            GraphicsState state = pevent.Graphics.Save();
            try
            {
                pevent.Graphics.TranslateTransform(-this.Left, -this.Top);
                Rectangle clip = pevent.ClipRectangle;
                clip.Offset(this.Left, this.Top);
                PaintEventArgs parentArgs = new PaintEventArgs(pevent.Graphics, clip);
                InvokePaintBackground(this.Parent, parentArgs);
                InvokePaint(this.Parent, parentArgs);
            }
            finally
            {
                pevent.Graphics.Restore(state);
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            int state = this.State;
            Image back = SkinPaint.GetStateImage(this.backgroundSkin, state);
            Image glyph = SkinPaint.GetStateImage(this.glyphSkin, state);
            string symbol = null;
            if (glyph == null)
            {
                symbol = SkinPaint.FallbackGlyph(this.glyphSkin);
                if (symbol == null && back == null && this.Text.Length == 0)
                {
                    symbol = SkinPaint.FallbackGlyph(this.backgroundSkin);
                }
            }
            Graphics g = pevent.Graphics;
            Rectangle bounds = this.ClientRectangle;

            if (back == null && this.useSysBackground)
            {
                // Plain look: the system button, with a bar marking a checked tab.
                base.OnPaint(pevent);
                if (this.isChecked)
                {
                    using (Brush brush = new SolidBrush(SystemColors.Highlight))
                    {
                        g.FillRectangle(brush, 0, bounds.Height - 3, bounds.Width, 3);
                    }
                }
                DrawGlyph(g, bounds, glyph, symbol);
                return;
            }

            OnPaintBackground(pevent);
            if (back != null)
            {
                g.DrawImage(back, bounds);
            }
            if (this.pressed)
            {
                bounds.Offset(this.pressOffset);
            }
            DrawGlyph(g, bounds, glyph, symbol);
            if (this.Text.Length > 0)
            {
                Rectangle textBounds = new Rectangle(bounds.X + this.Padding.Left, bounds.Y + this.Padding.Top,
                    bounds.Width - this.Padding.Horizontal, bounds.Height - this.Padding.Vertical);
                TextFormatFlags flags = SkinPaint.AlignFlags(this.TextAlign) | TextFormatFlags.WordBreak;
                if (!this.UseMnemonic)
                {
                    flags |= TextFormatFlags.NoPrefix;
                }
                TextRenderer.DrawText(g, this.Text, this.Font, textBounds, this.Enabled ? this.ForeColor : SystemColors.GrayText, flags);
            }
            if (this.isChecked && back == null)
            {
                using (Brush brush = new SolidBrush(SystemColors.Highlight))
                {
                    g.FillRectangle(brush, 0, this.Height - 3, this.Width, 3);
                }
            }
        }

        private void DrawGlyph(Graphics g, Rectangle bounds, Image glyph, string symbol)
        {
            if (glyph != null)
            {
                g.DrawImage(glyph, bounds.X + (bounds.Width - glyph.Width) / 2, bounds.Y + (bounds.Height - glyph.Height) / 2,
                    glyph.Width, glyph.Height);
            }
            else if (symbol != null)
            {
                Color color = this.Enabled ? this.ForeColor : SystemColors.GrayText;
                if (this.hover && this.Enabled && !this.useSysBackground)
                {
                    color = ControlPaint.Light(color);
                }
                TextRenderer.DrawText(g, symbol, this.Font, bounds, color,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
            }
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
