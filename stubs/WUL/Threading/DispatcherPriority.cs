// Stand-in for WUL.Threading.DispatcherPriority; the stand-in Dispatcher ignores the priority.
namespace WUL.Threading
{
    public enum DispatcherPriority
    {
        Normal
    }
}
