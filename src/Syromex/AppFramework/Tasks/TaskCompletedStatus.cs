/*
 * Final outcome of a task; Unknown is 0 and the default value.
 */
using System.Runtime.InteropServices;

namespace Syromex.AppFramework.Tasks
{
    [ComVisible(true)]
    public enum TaskCompletedStatus
    {
        Unknown,
        Success,
        Failed,
        Timeout,
        Cancelled
    };
}
