using System.Drawing;

namespace System.Windows.Forms.Controls.Controlers.Validation
{
    /// <summary>
    /// 显示在目标控件旁边的彩色提示；调用者负责 Dispose
    /// </summary>
    public class TipsControl : Label
    {
        public enum TipsColor
        {
            Red
        }

        public TipsControl(string text, TipsColor color)
        {
            this.AutoSize = true;
            this.Padding = new Padding(4, 2, 4, 2);
            this.BorderStyle = BorderStyle.FixedSingle;
            // Mono's Label leaves the border out of its auto size unless it renders compatibly
            // (the helper turns that off for the process), and then draws no line that is cut.
            this.UseCompatibleTextRendering = true;
            this.Text = text;
            if (color == TipsColor.Red)
            {
                this.BackColor = Color.FromArgb(242, 222, 222);
                this.ForeColor = Color.FromArgb(200, 30, 30);
            }
        }

        /// <summary>
        /// Shows the tip on the target's parent, to the right of the target when there is room,
        /// otherwise just below it.
        /// </summary>
        public static TipsControl ShowTips(Control target, string text, TipsColor color)
        {
            TipsControl tips = new TipsControl(text, color);
            Control parent = target.Parent;
            if (parent == null)
            {
                return tips;
            }
            parent.Controls.Add(tips);
            Size size = tips.PreferredSize;
            Point location = new Point(target.Right + 4, target.Top + (target.Height - size.Height) / 2);
            if (location.X + size.Width > parent.ClientSize.Width)
            {
                location = new Point(target.Left, target.Bottom + 2);
            }
            tips.Location = location;
            tips.BringToFront();
            return tips;
        }
    }
}
