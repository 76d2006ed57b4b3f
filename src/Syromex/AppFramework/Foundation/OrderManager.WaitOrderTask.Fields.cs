using System.Threading;
using Syromex.AppFramework.Services;

namespace Syromex.AppFramework.Foundation
{
    static partial class OrderManager
    {
        internal partial class WaitOrderTask
        {
            private int firstCheckInterval;
            private int checkInterval;
            private IBuyOrder order;
            private int orderId;
            /// <summary>
            /// StopTimingCheck clears it from the UI thread while OnWork polls it.
            /// </summary>
            private volatile bool timingCheck;
            private EventWaitHandle orderEvent;
        }
    }
}
