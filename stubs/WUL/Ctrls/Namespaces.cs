// Stand-in for the WUL.Ctrls.Design and WUL.Ctrls.Animation namespaces: imported by the tree, no type of theirs is used.
namespace WUL.Ctrls.Design
{
    public static class NamespacePlaceholder
    {
    }
}

namespace WUL.Ctrls.Animation
{
    public static class NamespacePlaceholder
    {
    }
}
