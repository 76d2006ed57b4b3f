// Stand-in for WUL.Ctrls.GSkinLabel: a GLabel drawn over a skin background image (badges).
using System.Windows.Forms;

namespace WUL.Ctrls
{
    public class GSkinLabel : GLabel
    {
        private string backgroundSkin = string.Empty;

        public string BackgroundSkin
        {
            get { return this.backgroundSkin; }
            set
            {
                this.backgroundSkin = value ?? string.Empty;
                Invalidate();
            }
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            base.OnPaintBackground(pevent);
            SkinPaint.DrawBackground(pevent.Graphics, this.ClientRectangle, this.backgroundSkin);
        }
    }
}
