// Stand-in for WUL.Ctrls.GFlowLayoutPanel: a FlowLayoutPanel with skin background and a scroll bar setting.
using System.Windows.Forms;

namespace WUL.Ctrls
{
    public enum GScrollBars
    {
        None,
        Horizontal,
        Vertical,
        Both
    }

    public class GFlowLayoutPanel : FlowLayoutPanel
    {
        private string backgroundSkin = string.Empty;
        private GScrollBars scrollBars = GScrollBars.None;

        public ControlCollection GControls
        {
            get { return this.Controls; }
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
        /// Anything but None scrolls the content when it does not fit (the wrapping flow only grows
        /// downwards, so Vertical scrolls vertically).
        /// </summary>
        public GScrollBars ScrollBars
        {
            get { return this.scrollBars; }
            set
            {
                this.scrollBars = value;
                this.AutoScroll = value != GScrollBars.None;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            SkinPaint.DrawBackground(e.Graphics, this.ClientRectangle, this.backgroundSkin);
        }
    }
}
