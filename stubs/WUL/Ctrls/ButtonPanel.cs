// Stand-in for WUL.Ctrls.ButtonPanel and its nested ItemPanel (only named by an alias in the tree).
using System.Windows.Forms;

namespace WUL.Ctrls
{
    public class ButtonPanel : Panel
    {
        public class ItemPanel : Panel
        {
        }
    }
}
