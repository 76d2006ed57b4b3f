/*
 * Subscribes to a COM connection point as an event sink and raises the production-added and
 * production-removed callbacks it receives as delegate events. The constructor looks up the
 * connection point by the GUID of the type from UOM.I() and advises this object, keeping the
 * cookie that Dispose later uses to unadvise. Handler lists are updated with lock-free
 * compare-and-swap loops, and the raise methods read each list once into a local before invoking
 * it.
 */
namespace A
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal class NotificationEventsProvider : ZHM, hb, IDisposable
    {
        private int cookie;
        private IConnectionPoint connectionPoint;
        private IConnectionPointContainer container;

        private ProductionEventHandler productionAdded;

        private ProductionEventHandler productionRemoved;

        public NotificationEventsProvider(IConnectionPointContainer container)
        {
            this.container = container;
            Guid guid = Type.GetTypeFromHandle(UOM.I()).GUID;
            this.container.FindConnectionPoint(ref guid, out this.connectionPoint);
            this.connectionPoint.Advise(this, out this.cookie);
        }

        ~NotificationEventsProvider()
        {
            // The finalizer takes the same path, so the sink is unadvised even when Dispose is
            // never called.
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The lock keeps an explicit Dispose and the finalizer from unadvising at the same
            // time, and exceptions from Unadvise or ReleaseComObject are caught so they do not
            // escape disposal.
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
        /// COM callbacks arrive through the hb interface and are passed unchanged to the matching
        /// raise method.
        /// </summary>
        void hb.ProductionAdded(object sender, IProductionEventArgs e)
        {
            this.OnProductionAdded(sender, e);
        }

        void hb.ProductionRemoved(object sender, IProductionEventArgs e)
        {
            this.OnProductionRemoved(sender, e);
        }

        protected void OnProductionAdded(object sender, IProductionEventArgs e)
        {
            // Copying the field first means a removal on another thread that empties the list
            // cannot turn it null between the check and the call.
            ProductionEventHandler dim = this.productionAdded;
            if (dim != null)
            {
                dim(sender, e);
            }
        }

        protected void OnProductionRemoved(object sender, IProductionEventArgs e)
        {
            ProductionEventHandler dim = this.productionRemoved;
            if (dim != null)
            {
                dim(sender, e);
            }
        }

        public void add_ProductionAdded(ProductionEventHandler handler)
        {
            // The loop repeats until CompareExchange finds the field still equal to the value
            // read. If two threads add at once, the thread that loses rereads the winner's list
            // and combines again, so neither handler is lost.
            ProductionEventHandler dim = this.productionAdded;
            ProductionEventHandler dim2;
            do
            {
                dim2 = dim;
                ProductionEventHandler value = SOM.I(Delegate.Combine(dim2, handler));
                dim = Interlocked.CompareExchange<ProductionEventHandler>(ref this.productionAdded, value, dim2);
            }
            while ((object)dim != (object)dim2);
        }

        /// <summary>
        /// ZHM callers subscribe to ProductionAdded through this method.
        /// </summary>
        void ZHM.FB(ProductionEventHandler handler)
        {
            this.add_ProductionAdded(handler);
        }

        public void remove_ProductionAdded(ProductionEventHandler handler)
        {
            ProductionEventHandler dim = this.productionAdded;
            ProductionEventHandler dim2;
            do
            {
                dim2 = dim;
                // Removing a handler that is not in the list leaves the list unchanged, and
                // removing the only handler leaves it empty.
                ProductionEventHandler value = SOM.I(Delegate.Remove(dim2, handler));
                dim = Interlocked.CompareExchange<ProductionEventHandler>(ref this.productionAdded, value, dim2);
            }
            while ((object)dim != (object)dim2);
        }

        public void add_ProductionRemoved(ProductionEventHandler handler)
        {
            ProductionEventHandler dim = this.productionRemoved;
            ProductionEventHandler dim2;
            do
            {
                dim2 = dim;
                ProductionEventHandler value = SOM.I(Delegate.Combine(dim2, handler));
                dim = Interlocked.CompareExchange<ProductionEventHandler>(ref this.productionRemoved, value, dim2);
            }
            while ((object)dim != (object)dim2);
        }

        /// <summary>
        /// This is the same retry loop as the others, applied to the production-removed list.
        /// </summary>
        public void remove_ProductionRemoved(ProductionEventHandler handler)
        {
            ProductionEventHandler dim = this.productionRemoved;
            ProductionEventHandler dim2;
            do
            {
                dim2 = dim;
                ProductionEventHandler value = SOM.I(Delegate.Remove(dim2, handler));
                dim = Interlocked.CompareExchange<ProductionEventHandler>(ref this.productionRemoved, value, dim2);
            }
            while ((object)dim != (object)dim2);
        }
    }
}
