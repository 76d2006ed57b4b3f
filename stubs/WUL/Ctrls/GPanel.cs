// Stand-in for WUL.Ctrls.GPanel: a Panel with skin background, transparent back colours and caption dragging.
using System.Drawing;
using System.Windows.Forms;

namespace WUL.Ctrls
{
    public class GPanel : Panel
    {
        /// <summary>
        /// Height of the caption band of the G-forms, measured from the form's client top.
        /// </summary>
        private const int CaptionHeight = 48;

        private string backgroundSkin = string.Empty;
        private Point dragStart;
        private bool dragging;

        public GPanel()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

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

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            SkinPaint.DrawBackground(e.Graphics, this.ClientRectangle, this.backgroundSkin);
        }

        /// <summary>
        /// A panel in the form's caption band covers the area the form would report as caption, so
        /// dragging the panel's empty area with the left button moves the form.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Form form = FindForm();
            if (e.Button == MouseButtons.Left && form != null && form.WindowState == FormWindowState.Normal
                && form.PointToClient(PointToScreen(e.Location)).Y < CaptionHeight)
            {
                this.dragging = true;
                this.dragStart = PointToScreen(e.Location);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Form form = FindForm();
            if (this.dragging && form != null && (e.Button & MouseButtons.Left) != 0)
            {
                Point now = PointToScreen(e.Location);
                form.Location = new Point(form.Left + now.X - this.dragStart.X, form.Top + now.Y - this.dragStart.Y);
                this.dragStart = now;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.dragging = false;
            base.OnMouseUp(e);
        }
    }
}
