// Stand-in for WUL.Ctrls.GLinkLabel: a LinkLabel whose Text marks its links with <a>...</a>.
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace WUL.Ctrls
{
    public delegate void GLinkLabelLinkClickedEventHandler(object sender, GLinkLabelLinkClickedEventArgs e);

    public class GLinkLabelLinkClickedEventArgs : EventArgs
    {
        private readonly LinkLabel.Link link;
        private readonly MouseButtons button;

        public GLinkLabelLinkClickedEventArgs(LinkLabel.Link link, MouseButtons button)
        {
            this.link = link;
            this.button = button;
        }

        public LinkLabel.Link Link
        {
            get { return this.link; }
        }

        public MouseButtons Button
        {
            get { return this.button; }
        }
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

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            GLinkLabelLinkClickedEventHandler handler = this.LinkClicked;
            if (handler != null)
            {
                handler(this, new GLinkLabelLinkClickedEventArgs(e.Link, e.Button));
            }
        }
    }
}
