namespace A
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    /// <summary>
    /// COM sink that registers itself on the container's connection point and relays product added
    /// and removed calls to managed handlers.
    /// </summary>
    internal class CIM : ZHM, hb, IDisposable
    {
        private int cookie;
        private IConnectionPoint connectionPoint;
        private IConnectionPointContainer container;

        private DIM productionAdded;

        private DIM productionRemoved;

        public CIM(IConnectionPointContainer container)
        {
            this.container = container;
            // The connection point is found by the GUID of the type UOM.I returns, and Advise's
            // cookie is kept for Unadvise.
            Guid guid = Type.GetTypeFromHandle(UOM.I()).GUID;
            this.container.FindConnectionPoint(ref guid, out this.connectionPoint);
            this.connectionPoint.Advise(this, out this.cookie);
        }

        ~CIM()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs from both Dispose and the finalizer; taking the lock on this keeps two callers from
        /// unadvising the same cookie.
        /// </summary>
        private void Dispose(bool disposing)
        {
            Monitor.Enter(this);
            try
            {
                try
                {
                    if (this.connectionPoint != null)
                    {
                        this.connectionPoint.Unadvise(this.cookie);
                        Marshal.ReleaseComObject(this.connectionPoint);
                        // Replacing the field makes a second Dispose skip the Unadvise.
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

        void hb.ProductionAdded(object sender, EIM e)
        {
            this.CB(sender, e);
        }

        void hb.ProductionRemoved(object sender, EIM e)
        {
            this.FB(sender, e);
        }

        protected void CB(object sender, EIM e)
        {
            // Read the field once so a concurrent remove cannot set it to null between the check
            // and the call.
            DIM dim = this.productionAdded;
            if (dim != null)
            {
                dim(sender, e);
            }
        }

        protected void FB(object sender, EIM e)
        {
            DIM dim = this.productionRemoved;
            if (dim != null)
            {
                dim(sender, e);
            }
        }

        /// <summary>
        /// Compare-and-swap loop: combine with the snapshot and retry if another thread replaced
        /// the list meanwhile.
        /// </summary>
        public void add_ProductionAdded(DIM handler)
        {
            DIM dim = this.productionAdded;
            DIM dim2;
            do
            {
                dim2 = dim;
                DIM value = SOM.I(Delegate.Combine(dim2, handler));
                dim = Interlocked.CompareExchange<DIM>(ref this.productionAdded, value, dim2);
            }
            while ((object)dim != (object)dim2);
        }

        void ZHM.FB(DIM handler)
        {
            this.add_ProductionAdded(handler);
        }

        /// <summary>
        /// Same retry loop as the add, using Delegate.Remove.
        /// </summary>
        public void remove_ProductionAdded(DIM handler)
        {
            DIM dim = this.productionAdded;
            DIM dim2;
            do
            {
                dim2 = dim;
                DIM value = SOM.I(Delegate.Remove(dim2, handler));
                dim = Interlocked.CompareExchange<DIM>(ref this.productionAdded, value, dim2);
            }
            while ((object)dim != (object)dim2);
        }

        public void add_ProductionRemoved(DIM handler)
        {
            DIM dim = this.productionRemoved;
            DIM dim2;
            do
            {
                dim2 = dim;
                DIM value = SOM.I(Delegate.Combine(dim2, handler));
                dim = Interlocked.CompareExchange<DIM>(ref this.productionRemoved, value, dim2);
            }
            while ((object)dim != (object)dim2);
        }

        public void remove_ProductionRemoved(DIM handler)
        {
            DIM dim = this.productionRemoved;
            DIM dim2;
            do
            {
                dim2 = dim;
                DIM value = SOM.I(Delegate.Remove(dim2, handler));
                dim = Interlocked.CompareExchange<DIM>(ref this.productionRemoved, value, dim2);
            }
            while ((object)dim != (object)dim2);
        }
    }
}
