/*
 * Waits for a buy order to be confirmed and then runs the order's check as a subtask. The
 * constructor registers the order in OrderManager.pendingOrders. OnWork blocks on a named
 * auto-reset event built from the order id. It waits either until that event is signalled or, in
 * timing mode, polls each interval until the check succeeds or the task is cancelled. Cancel and
 * Dispose both act on that same event.
 */
using System;
using Syromex.AppFramework.Common;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Foundation
{
    internal static partial class OrderManager
    {
        internal partial class WaitOrderTask : Syromex.AppFramework.Tasks.AsyncTask, IWaitOrderTask, IAsyncResult
        {
            public WaitOrderTask(IBuyOrder order, bool timimgCheck)
            {
                // The first wait lasts 30 s and later waits last 10 s, both in milliseconds passed
                // to WaitOne.
                this.firstCheckInterval = 30000;
                this.checkInterval = 10000;
                this.order = order;
                this.orderId = order.OrderId;
                this.timingCheck = timimgCheck;
                // Registers the order under its id when the task is built, before OnWork runs.
                OrderManager.pendingOrders.Add(this.orderId, new OrderManager.OrderInfo(order));
            }

            protected override void OnCompleted(AsyncTaskCompletedEventArgs e)
            {
                base.OnCompleted(e);
            }

            public override void Cancel()
            {
                base.Cancel();
                // Signalling the event wakes OnWork if it is blocked in WaitOne; the local copy
                // keeps the null check and Set on the same reference.
                var wait = this.orderEvent;
                if (wait != null)
                    wait.Set();
            }

            protected override void Dispose(bool disposing)
            {
                var wait = this.orderEvent;
                if (wait != null)
                    wait.Close();
                
                base.Dispose(disposing);
            }

            protected override bool OnWork(object workUserState)
            {
                bool retVal = false;
                int interval = this.firstCheckInterval;
                bool created;
                // The name is confirmOneOrderEventName with the invariant-culture order id filled
                // in, so id 42 fills {0} with "42". Any handle opened elsewhere under that name
                // signals this wait, and AutoReset means one Set releases one wait.
                this.orderEvent = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.AutoReset, String.Format(OrderManager.confirmOneOrderEventName, orderId.ToString(System.Globalization.CultureInfo.InvariantCulture)), out created);

                if (!this.timingCheck)
                {
                    // Without timing, waits with no timeout, then runs the check once and returns
                    // its result.
                    retVal = this.orderEvent.WaitOne();
                    retVal = base.ExecuteTask(this.order.Check(null));
                }
                else
                {
                    while (!retVal && !this.isCancelled)
                    {
                        // Example: with no signal within 30 s the wait times out false and the
                        // check runs; if the check fails, the next wait uses 10 s. If
                        // StopTimingCheck has cleared the flag, the wait has no timeout.
                        retVal = this.orderEvent.WaitOne(this.timingCheck ? interval : -1, false);

                        // Runs the check after a signal, or after a timeout while timing is still
                        // on.
                        if (retVal || !retVal && this.timingCheck)
                        {
                            retVal = base.ExecuteTask(this.order.Check(null));
                            if (retVal)
                                break;
                            else
                                interval = this.checkInterval;
                        }
                    }
                }
                
                return retVal;
            }

            public void StopTimingCheck()
            {
                // Only affects later waits in OnWork; a wait already in progress keeps its
                // timeout.
                this.timingCheck = false;
            }

            public int OrderId
            {
                get { return this.orderId; }
            }
        }
    }
}
