// Stand-in for WUL.Ctrls.GWizardPage: a page of a GWizardControl.
using System.Windows.Forms;

namespace WUL.Ctrls
{
    public class GWizardPage : Panel
    {
        public ControlCollection GControls
        {
            get { return this.Controls; }
        }
    }
}
