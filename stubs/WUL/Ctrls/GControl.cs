// Stand-in for WUL.Ctrls.GControl: describes the child control found at a point of a G-form.
using System.Windows.Forms;

namespace WUL.Ctrls
{
    public class GControl
    {
        private static bool useCompatibleTextRenderingDefault;
        private readonly Control target;

        internal GControl(Control target)
        {
            this.target = target;
        }

        /// <summary>
        /// Default text-rendering mode given to new G-widgets. Only a stored value, so setting it
        /// creates no window handle.
        /// </summary>
        public static bool UseCompatibleTextRenderingDefault
        {
            get { return useCompatibleTextRenderingDefault; }
            set { useCompatibleTextRenderingDefault = value; }
        }

        /// <summary>
        /// True for a control that takes clicks (buttons, links, edit boxes, check and combo boxes,
        /// the browser, and images that take mouse input); false for labels, plain images and panels.
        /// </summary>
        public bool Pressable
        {
            get
            {
                if (target == null || !target.Enabled)
                {
                    return false;
                }
                if (target is ButtonBase || target is LinkLabel || target is TextBoxBase || target is ComboBox
                    || target is GWebBrowser || target is ScrollBar)
                {
                    return true;
                }
                GImage image = target as GImage;
                return image != null && image.CanHitTest;
            }
        }
    }
}
