// Stand-in for WUL's skin painting: shared skin lookup, fallback glyphs and text fitting for the G-widgets.
using System;
using System.Drawing;
using System.Windows.Forms;
using WUL.Engine;

namespace WUL.Ctrls
{
    internal static class SkinPaint
    {
        /// <summary>
        /// The image for a state (0 normal, 1 hover, 2 pressed or checked, 3 disabled): "Name(state)"
        /// when the name carries no index of its own (SkinEngine falls back to "Name").
        /// </summary>
        internal static Image GetStateImage(string skinName, int state)
        {
            if (string.IsNullOrEmpty(skinName))
            {
                return null;
            }
            return SkinEngine.GetImage(state > 0 && skinName.IndexOf('(') < 0 ? skinName + "(" + state + ")" : skinName);
        }

        internal static void DrawBackground(Graphics g, Rectangle bounds, string skinName)
        {
            Image image = SkinEngine.GetImage(skinName);
            if (image != null)
            {
                g.DrawImage(image, bounds);
            }
        }

        /// <summary>
        /// A plain symbol drawn for a glyph skin that has no image: a cross for the close box
        /// ("*(6)"), an arrow for back and a gear for settings.
        /// </summary>
        internal static string FallbackGlyph(string skinName)
        {
            if (string.IsNullOrEmpty(skinName))
            {
                return null;
            }
            if (skinName.EndsWith("(6)", StringComparison.Ordinal))
            {
                return "\u2715";
            }
            if (skinName == "ButtonBack")
            {
                return "\u2190";
            }
            if (skinName == "ButtonSettings")
            {
                return "\u2699";
            }
            return null;
        }

        internal static TextFormatFlags AlignFlags(ContentAlignment align)
        {
            TextFormatFlags flags;
            switch (align)
            {
                case ContentAlignment.TopLeft: flags = TextFormatFlags.Top | TextFormatFlags.Left; break;
                case ContentAlignment.TopCenter: flags = TextFormatFlags.Top | TextFormatFlags.HorizontalCenter; break;
                case ContentAlignment.TopRight: flags = TextFormatFlags.Top | TextFormatFlags.Right; break;
                case ContentAlignment.MiddleLeft: flags = TextFormatFlags.VerticalCenter | TextFormatFlags.Left; break;
                case ContentAlignment.MiddleRight: flags = TextFormatFlags.VerticalCenter | TextFormatFlags.Right; break;
                case ContentAlignment.BottomLeft: flags = TextFormatFlags.Bottom | TextFormatFlags.Left; break;
                case ContentAlignment.BottomCenter: flags = TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter; break;
                case ContentAlignment.BottomRight: flags = TextFormatFlags.Bottom | TextFormatFlags.Right; break;
                default: flags = TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter; break;
            }
            return flags;
        }

        /// <summary>
        /// Grows or shrinks a fixed-width label to the height of its wrapped text (one line when
        /// singleLine). Does nothing while the label sizes itself (AutoSize).
        /// </summary>
        /// <summary>
        /// The height one line of the font takes. In a label lower than that, Mono's Label and
        /// LinkLabel draw nothing, where WinForms draws the line cut.
        /// </summary>
        internal static int LineHeight(Font font)
        {
            return TextRenderer.MeasureText("Ag", font).Height;
        }

        internal static void FitHeight(Label label, bool singleLine)
        {
            if (label.AutoSize || label.Width <= 0)
            {
                return;
            }
            string text = label.Text;
            if (string.IsNullOrEmpty(text) || singleLine)
            {
                text = "Ag";
            }
            int width = Math.Max(1, label.ClientSize.Width - label.Padding.Horizontal);
            Size size;
            if (label.UseCompatibleTextRendering)
            {
                using (Bitmap bitmap = new Bitmap(1, 1))
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    size = Size.Ceiling(g.MeasureString(text, label.Font, width));
                }
            }
            else
            {
                TextFormatFlags flags = TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl;
                if (!label.UseMnemonic)
                {
                    flags |= TextFormatFlags.NoPrefix;
                }
                size = TextRenderer.MeasureText(text, label.Font, new Size(width, int.MaxValue), flags);
            }
            int height = size.Height + label.Padding.Vertical + (label.Height - label.ClientSize.Height);
            if (label.Height != height)
            {
                label.Height = height;
            }
        }
    }
}
