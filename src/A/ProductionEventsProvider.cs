/*
 * Acts as a COM event sink for production lifecycle callbacks and exposes them again as six events
 * implemented from IProductionEvents: Updating, Install, Remove, CheckUpdated, Execution and
 * FeatureShowing. The constructor finds the connection point for the GUID of the type from XOM.I()
 * and advises this object. Dispose, or the finalizer, unadvises with the saved cookie and releases
 * the COM reference. Each IProductionEventsHandler callback forwards to an On method that invokes
 * the matching delegate field, and each event's add and remove accessors update that field with a
 * compare-and-swap retry loop instead of a lock.
 */
namespace A
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;
    using Syromex.AppFramework.Services;

    internal class ProductionEventsProvider : IProductionEventsHandler, IProductionEvents, IDisposable
    {
        /// <summary>
        /// Token returned by Advise; Unadvise needs it to detach this sink.
        /// </summary>
        private int cookie;
        private IConnectionPoint connectionPoint;
        private IConnectionPointContainer container;

        /// <summary>
        /// These are backing fields for the explicit event accessors below: the On methods read
        /// them and the accessors swap them.
        /// </summary>
        private PRL updating;

        private EventHandler install;

        private EventHandler remove;

        private EventHandler checkUpdated;

        private EventHandler execution;

        private OIM featureShowing;

        public ProductionEventsProvider(IConnectionPointContainer container)
        {
            this.container = container;
            Guid guid = Type.GetTypeFromHandle(XOM.I()).GUID;
            this.container.FindConnectionPoint(ref guid, out this.connectionPoint);
            // Once advised, the source can call the IProductionEventsHandler methods on this
            // object.
            this.connectionPoint.Advise(this, out this.cookie);
        }

        ~ProductionEventsProvider()
        {
            // Runs the same cleanup when the object is collected without Dispose; Dispose
            // suppresses this finalizer afterwards.
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The lock serializes cleanup between an explicit Dispose and the finalizer.
            // Exceptions from Unadvise or ReleaseComObject are caught and dropped, so disposing
            // does not fail on a dead connection.
            Monitor.Enter(this);
            try
            {
                try
                {
                    if (this.connectionPoint != null)
                    {
                        this.connectionPoint.Unadvise(this.cookie);
                        Marshal.ReleaseComObject(this.connectionPoint);
                        this.connectionPoint = TOM.I;
                    }
                }
                catch (Exception)
                {
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Each explicit handler method passes its arguments unchanged to the protected raise
        /// method of the same name.
        /// </summary>
        void IProductionEventsHandler.Updating(object sender, QRL e)
        {
            this.OnUpdating(sender, e);
        }

        void IProductionEventsHandler.Install(object sender, EventArgs e)
        {
            this.OnInstall(sender, e);
        }

        void IProductionEventsHandler.Remove(object sender, EventArgs e)
        {
            this.OnRemove(sender, e);
        }

        void IProductionEventsHandler.CheckUpdated(object sender, EventArgs e)
        {
            this.OnCheckUpdated(sender, e);
        }

        void IProductionEventsHandler.Execution(object sender, EventArgs e)
        {
            this.OnExecution(sender, e);
        }

        /// <summary>
        /// FeatureShowing carries a window handle and a feature string as well as the QRL argument,
        /// and all three reach subscribers as given.
        /// </summary>
        void IProductionEventsHandler.FeatureShowing(IntPtr handle, string feature, QRL e)
        {
            this.OnFeatureShowing(handle, feature, e);
        }

        protected void OnUpdating(object sender, QRL e)
        {
            // Each raise method takes a copy of its field so that an unsubscribe running at the
            // same time cannot null it between the check and the call. Handlers run on the calling
            // thread, and an exception from one stops the handlers after it.
            PRL prl = this.updating;
            if ((object)prl != null)
            {
                prl(sender, e);
            }
        }

        protected void OnInstall(object sender, EventArgs e)
        {
            EventHandler handler = this.install;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected void OnRemove(object sender, EventArgs e)
        {
            EventHandler handler = this.remove;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected void OnCheckUpdated(object sender, EventArgs e)
        {
            EventHandler handler = this.checkUpdated;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected void OnExecution(object sender, EventArgs e)
        {
            EventHandler handler = this.execution;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected void OnFeatureShowing(IntPtr handle, string feature, QRL e)
        {
            OIM oim = this.featureShowing;
            if (oim != null)
            {
                oim(handle, feature, e);
            }
        }

        /// <summary>
        /// These events are implemented explicitly, so they can be reached only through an
        /// IProductionEvents reference.
        /// </summary>
        event PRL IProductionEvents.Updating
        {
            add
            {
                PRL prl = this.updating;
                PRL prl2;
                do
                {
                    prl2 = prl;
                    // Combine builds a new invocation list. CompareExchange publishes it only if
                    // the field still holds the list it was built from; otherwise the loop
                    // rebuilds from the newer list.
                    PRL combined = WOM.I(Delegate.Combine(prl2, value));
                    prl = Interlocked.CompareExchange<PRL>(ref this.updating, combined, prl2);
                }
                while ((object)prl != (object)prl2);
            }
            remove
            {
                PRL prl = this.updating;
                PRL prl2;
                do
                {
                    prl2 = prl;
                    // Remove drops the last occurrence of the handler and leaves the list
                    // unchanged if the handler is absent.
                    PRL removed = WOM.I(Delegate.Remove(prl2, value));
                    prl = Interlocked.CompareExchange<PRL>(ref this.updating, removed, prl2);
                }
                while ((object)prl != (object)prl2);
            }
        }

        event EventHandler IProductionEvents.Install
        {
            add
            {
                EventHandler handler = this.install;
                EventHandler handler2;
                do
                {
                    handler2 = handler;
                    // Install, Remove, CheckUpdated and Execution share the plain EventHandler
                    // type, so their results pass through PNM.I rather than WOM.I.
                    EventHandler combined = PNM.I(Delegate.Combine(handler2, value));
                    handler = Interlocked.CompareExchange<EventHandler>(ref this.install, combined, handler2);
                }
                while ((object)handler != (object)handler2);
            }
            remove
            {
                EventHandler handler = this.install;
                EventHandler handler2;
                do
                {
                    handler2 = handler;
                    EventHandler removed = PNM.I(Delegate.Remove(handler2, value));
                    handler = Interlocked.CompareExchange<EventHandler>(ref this.install, removed, handler2);
                }
                while ((object)handler != (object)handler2);
            }
        }

        event EventHandler IProductionEvents.Remove
        {
            add
            {
                EventHandler handler = this.remove;
                EventHandler handler2;
                do
                {
                    handler2 = handler;
                    EventHandler combined = PNM.I(Delegate.Combine(handler2, value));
                    handler = Interlocked.CompareExchange<EventHandler>(ref this.remove, combined, handler2);
                }
                while ((object)handler != (object)handler2);
            }
            remove
            {
                EventHandler handler = this.remove;
                EventHandler handler2;
                do
                {
                    handler2 = handler;
                    // Example: with the list [h1, h2] and value h1, Remove yields [h2]. If another
                    // thread added h3 in the meantime, the exchange fails and the next pass
                    // removes h1 from [h1, h2, h3].
                    EventHandler removed = PNM.I(Delegate.Remove(handler2, value));
                    handler = Interlocked.CompareExchange<EventHandler>(ref this.remove, removed, handler2);
                }
                while ((object)handler != (object)handler2);
            }
        }

        event EventHandler IProductionEvents.CheckUpdated
        {
            add
            {
                EventHandler handler = this.checkUpdated;
                EventHandler handler2;
                do
                {
                    handler2 = handler;
                    EventHandler combined = PNM.I(Delegate.Combine(handler2, value));
                    handler = Interlocked.CompareExchange<EventHandler>(ref this.checkUpdated, combined, handler2);
                }
                while ((object)handler != (object)handler2);
            }
            remove
            {
                EventHandler handler = this.checkUpdated;
                EventHandler handler2;
                do
                {
                    handler2 = handler;
                    EventHandler removed = PNM.I(Delegate.Remove(handler2, value));
                    handler = Interlocked.CompareExchange<EventHandler>(ref this.checkUpdated, removed, handler2);
                }
                while ((object)handler != (object)handler2);
            }
        }

        /// <summary>
        /// Execution follows the same add and remove pattern against its own field.
        /// </summary>
        event EventHandler IProductionEvents.Execution
        {
            add
            {
                EventHandler handler = this.execution;
                EventHandler handler2;
                do
                {
                    handler2 = handler;
                    EventHandler combined = PNM.I(Delegate.Combine(handler2, value));
                    handler = Interlocked.CompareExchange<EventHandler>(ref this.execution, combined, handler2);
                }
                while ((object)handler != (object)handler2);
            }
            remove
            {
                EventHandler handler = this.execution;
                EventHandler handler2;
                do
                {
                    handler2 = handler;
                    EventHandler removed = PNM.I(Delegate.Remove(handler2, value));
                    handler = Interlocked.CompareExchange<EventHandler>(ref this.execution, removed, handler2);
                }
                while ((object)handler != (object)handler2);
            }
        }

        event OIM IProductionEvents.FeatureShowing
        {
            add
            {
                OIM oim = this.featureShowing;
                OIM oim2;
                do
                {
                    oim2 = oim;
                    // FeatureShowing uses the OIM delegate type, so its combined list passes
                    // through VOM.I.
                    OIM combined = VOM.I(Delegate.Combine(oim2, value));
                    oim = Interlocked.CompareExchange<OIM>(ref this.featureShowing, combined, oim2);
                }
                while ((object)oim != (object)oim2);
            }
            remove
            {
                OIM oim = this.featureShowing;
                OIM oim2;
                do
                {
                    oim2 = oim;
                    OIM removed = VOM.I(Delegate.Remove(oim2, value));
                    // The loop ends when the exchange returns the value it compared against, which
                    // means no other thread wrote the field in between.
                    oim = Interlocked.CompareExchange<OIM>(ref this.featureShowing, removed, oim2);
                }
                while ((object)oim != (object)oim2);
            }
        }
    }
}
