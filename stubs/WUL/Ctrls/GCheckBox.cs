// Stand-in for WUL.Ctrls.GCheckBox: a CheckBox whose text may wrap.
using System.Windows.Forms;

namespace WUL.Ctrls
{
    public class GCheckBox : CheckBox
    {
        private bool wordWrap;

        public GCheckBox()
        {
            this.UseCompatibleTextRendering = GControl.UseCompatibleTextRenderingDefault;
        }

        /// <summary>
        /// Stored only: a CheckBox of fixed size already wraps its text.
        /// </summary>
        public bool WordWrap
        {
            get { return this.wordWrap; }
            set { this.wordWrap = value; }
        }
    }
}
