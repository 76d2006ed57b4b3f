// Stand-in for WUL.Forms.WindowAnimateType: the kinds of show animation a skinned form can use.
namespace WUL.Forms
{
    public enum WindowAnimateType
    {
        None,
        Disable,
        AeroShake
    }
}
