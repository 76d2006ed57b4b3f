// Stand-in for WUL.Ctrls.GComboBox: a plain ComboBox.
using System.Windows.Forms;

namespace WUL.Ctrls
{
    public class GComboBox : ComboBox
    {
    }
}
