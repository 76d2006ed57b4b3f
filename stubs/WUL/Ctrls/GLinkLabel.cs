// Stand-in for WUL.Ctrls.GLinkLabel: a LinkLabel whose Text marks its links with <a>...</a>.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace WUL.Ctrls
{
    public delegate void GLinkLabelLinkClickedEventHandler(object sender, GLinkLabelLinkClickedEventArgs e);

    public class GLinkLabelLinkClickedEventArgs : EventArgs
    {
    }

    public class GLinkLabel : LinkLabel
    {
        private static readonly Regex AnchorPattern = new Regex("<a(?:\\s[^>]*)?>(.*?)</a\\s*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private bool autoHeight;
        private bool fitting;

        public new event GLinkLabelLinkClickedEventHandler LinkClicked;

        public GLinkLabel()
        {
            this.UseCompatibleTextRendering = GControl.UseCompatibleTextRenderingDefault;
        }

        /// <summary>
        /// The shown text, without markup. Setting it turns each &lt;a&gt;...&lt;/a&gt; span into a
        /// link; text without any such span is one link over the whole text.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                string text = value ?? string.Empty;
                StringBuilder plain = new StringBuilder();
                int last = 0;
                MatchCollection matches = AnchorPattern.Matches(text);
                LinkArea[] areas = new LinkArea[matches.Count];
                for (int i = 0; i < matches.Count; i++)
                {
                    Match match = matches[i];
                    plain.Append(text, last, match.Index - last);
                    string inner = match.Groups[1].Value;
                    areas[i] = new LinkArea(plain.Length, inner.Length);
                    plain.Append(inner);
                    last = match.Index + match.Length;
                }
                plain.Append(text, last, text.Length - last);
                base.Text = plain.ToString();

                this.Links.Clear();
                if (matches.Count == 0)
                {
                    if (base.Text.Length > 0)
                    {
                        this.Links.Add(0, base.Text.Length);
                    }
                }
                else
                {
                    foreach (LinkArea area in areas)
                    {
                        if (area.Length > 0)
                        {
                            this.Links.Add(area.Start, area.Length);
                        }
                    }
                }
                FitHeight();
            }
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

        private void FitHeight()
        {
            if (!this.autoHeight || this.fitting)
            {
                return;
            }
            this.fitting = true;
            try
            {
                SkinPaint.FitHeight(this, false);
            }
            finally
            {
                this.fitting = false;
            }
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

        /// <summary>
        /// Mono's LinkLabel lays out centred and right-aligned text wrongly (only the tail of the
        /// text shows) and draws nothing in a label lower than one line of its font, so such text
        /// is wrapped, drawn and hit-tested here.
        /// </summary>
        private bool SelfDrawn
        {
            get
            {
                return (this.TextAlign & (ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft)) == 0
                    || this.ClientSize.Height - this.Padding.Vertical < SkinPaint.LineHeight(this.Font);
            }
        }

        private readonly List<KeyValuePair<RectangleF, Link>> linkRects = new List<KeyValuePair<RectangleF, Link>>();

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!SelfDrawn)
            {
                base.OnPaint(e);
                return;
            }
            this.linkRects.Clear();
            Color back = this.BackColor;
            for (Control parent = this.Parent; back.A < 255 && parent != null; parent = parent.Parent)
            {
                back = parent.BackColor;
            }
            using (Brush brush = new SolidBrush(Color.FromArgb(255, back)))
            {
                e.Graphics.FillRectangle(brush, this.ClientRectangle);
            }
            Rectangle area = new Rectangle(this.Padding.Left, this.Padding.Top, this.ClientSize.Width - this.Padding.Horizontal, this.ClientSize.Height - this.Padding.Vertical);
            bool underline = this.LinkBehavior == LinkBehavior.AlwaysUnderline || this.LinkBehavior == LinkBehavior.SystemDefault;
            using (StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone())
            using (Font linkFont = new Font(this.Font, underline ? FontStyle.Underline : this.Font.Style))
            {
                format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                List<List<KeyValuePair<string, Link>>> lines = WrapRuns(e.Graphics, format, area.Width);
                float lineHeight = this.Font.GetHeight(e.Graphics);
                float y = area.Top;
                if ((this.TextAlign & (ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
                {
                    y += (area.Height - lines.Count * lineHeight) / 2;
                }
                else if ((this.TextAlign & (ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
                {
                    y += area.Height - lines.Count * lineHeight;
                }
                foreach (List<KeyValuePair<string, Link>> line in lines)
                {
                    float width = 0;
                    foreach (KeyValuePair<string, Link> run in line)
                    {
                        width += e.Graphics.MeasureString(run.Key, this.Font, PointF.Empty, format).Width;
                    }
                    float x = area.Left;
                    if ((this.TextAlign & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
                    {
                        x += area.Width - width;
                    }
                    else if ((this.TextAlign & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
                    {
                        x += (area.Width - width) / 2;
                    }
                    foreach (KeyValuePair<string, Link> run in line)
                    {
                        float runWidth = e.Graphics.MeasureString(run.Key, this.Font, PointF.Empty, format).Width;
                        Color color = run.Value == null ? this.ForeColor : (this.Enabled ? this.LinkColor : this.DisabledLinkColor);
                        using (Brush brush = new SolidBrush(color))
                        {
                            e.Graphics.DrawString(run.Key, run.Value == null ? this.Font : linkFont, brush, x, y, format);
                        }
                        if (run.Value != null)
                        {
                            this.linkRects.Add(new KeyValuePair<RectangleF, Link>(new RectangleF(x, y, runWidth, lineHeight), run.Value));
                        }
                        x += runWidth;
                    }
                    y += lineHeight;
                }
            }
        }

        /// <summary>
        /// Splits the text into words tagged with their link, then fills lines greedily.
        /// </summary>
        private List<List<KeyValuePair<string, Link>>> WrapRuns(Graphics g, StringFormat format, int width)
        {
            List<List<KeyValuePair<string, Link>>> lines = new List<List<KeyValuePair<string, Link>>>();
            List<KeyValuePair<string, Link>> line = new List<KeyValuePair<string, Link>>();
            float used = 0;
            string text = this.Text;
            int start = 0;
            while (start < text.Length)
            {
                Link link = LinkAt(start);
                int end = start;
                if (text[end] == '\n')
                {
                    lines.Add(line);
                    line = new List<KeyValuePair<string, Link>>();
                    used = 0;
                    start++;
                    continue;
                }
                while (end < text.Length && text[end] != ' ' && text[end] != '\n' && text[end] != '\r' && LinkAt(end) == link)
                {
                    end++;
                }
                while (end < text.Length && (text[end] == ' ' || text[end] == '\r') && LinkAt(end) == link)
                {
                    end++;
                }
                string word = text.Substring(start, Math.Max(1, end - start)).Replace("\r", string.Empty);
                float wordWidth = g.MeasureString(word.TrimEnd(' '), this.Font, PointF.Empty, format).Width;
                if (line.Count > 0 && used + wordWidth > width && !this.AutoSize)
                {
                    lines.Add(line);
                    line = new List<KeyValuePair<string, Link>>();
                    used = 0;
                }
                line.Add(new KeyValuePair<string, Link>(word, link));
                used += g.MeasureString(word, this.Font, PointF.Empty, format).Width;
                start += Math.Max(1, end - start);
            }
            lines.Add(line);
            return lines;
        }

        private Link LinkAt(int index)
        {
            foreach (Link link in this.Links)
            {
                if (index >= link.Start && index < link.Start + link.Length)
                {
                    return link;
                }
            }
            return null;
        }

        private Link LinkAtPoint(Point point)
        {
            foreach (KeyValuePair<RectangleF, Link> pair in this.linkRects)
            {
                if (pair.Key.Contains(point))
                {
                    return pair.Value;
                }
            }
            return null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (!SelfDrawn)
            {
                base.OnMouseMove(e);
                return;
            }
            this.Cursor = LinkAtPoint(e.Location) != null && this.Enabled ? Cursors.Hand : Cursors.Default;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!SelfDrawn)
            {
                base.OnMouseDown(e);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (!SelfDrawn)
            {
                base.OnMouseUp(e);
                return;
            }
            Link link = LinkAtPoint(e.Location);
            if (link != null && this.Enabled)
            {
                OnLinkClicked(new LinkLabelLinkClickedEventArgs(link, e.Button));
            }
        }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            GLinkLabelLinkClickedEventHandler handler = this.LinkClicked;
            if (handler != null)
            {
                handler(this, new GLinkLabelLinkClickedEventArgs());
            }
        }
    }
}
