// Stand-in for WUL.Ctrls.GCustomListItem: a row of a GCustomListBox.
namespace WUL.Ctrls
{
    public class GCustomListItem : GUserControl
    {
    }
}
