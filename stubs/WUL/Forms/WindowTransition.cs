// Stand-in for WUL's window transition settings; the animation itself is not played, the value is only kept.
namespace WUL.Forms
{
    public class WindowTransition
    {
        public WindowAnimateType AnimateType { get; set; }
    }
}
