namespace A
{
    using System.Threading;

    /// <summary>
    /// Lock-free queue whose nodes come from a growable PHM pool and go back to it after a dequeue.
    /// </summary>
    internal class CJM
    {
        private object head;
        private object tail;
        private long count;
        private PHM nodePool;

        public CJM()
        {
            this.Initialize(0);
        }

        public CJM(int capacity)
        {
            this.Initialize(capacity);
        }

        public void I(object item)
        {
            // The pool is growable, so jz always returns a node.
            BJM node = ZOM.I(this.nodePool.jz());
            node.fw = item;
            BJM last;
            while (true)
            {
                last = ZOM.I(this.tail);
                BJM next = ZOM.I(last.Z);
                if ((object)last != this.tail)
                {
                    continue;
                }
                if (next != null)
                {
                    Interlocked.CompareExchange(ref this.tail, (object)next, (object)last);
                    continue;
                }
                // Link only if last is still the end of the list; otherwise retry from a fresh
                // tail.
                if (Interlocked.CompareExchange(ref last.Z, (object)node, (object)next) == (object)next)
                {
                    break;
                }
            }
            Interlocked.CompareExchange(ref this.tail, (object)node, (object)last);
            Interlocked.Increment(ref this.count);
        }

        /// <summary>
        /// isEmpty is only set to true here, never cleared; callers must reset it before the call.
        /// </summary>
        public object I(ref bool isEmpty)
        {
            BJM first;
            BJM next;
            while (true)
            {
                first = ZOM.I(this.head);
                BJM last = ZOM.I(this.tail);
                next = ZOM.I(first.Z);
                if ((object)first != this.head)
                {
                    continue;
                }
                if ((object)first == (object)last)
                {
                    if (next == null)
                    {
                        isEmpty = true;
                        return null;
                    }
                    Interlocked.CompareExchange(ref this.tail, (object)next, (object)last);
                    continue;
                }
                if (Interlocked.CompareExchange(ref this.head, (object)next, (object)first) == (object)first)
                {
                    break;
                }
            }
            // The item lives in the successor, which becomes the new sentinel; the old sentinel is
            // cleared and returned to the pool.
            object item = next.fw;
            Interlocked.Decrement(ref this.count);
            first.fw = SNM.I;
            this.nodePool.I((OHM)first);
            return item;
        }

        public void kb()
        {
            this.Initialize(0);
        }

        public void I(int capacity)
        {
            this.Initialize(capacity);
        }

        public long I()
        {
            return this.count;
        }

        /// <summary>
        /// Reinitializing discards any queued items and resets the pool to capacity spare nodes,
        /// then takes one of them as the sentinel.
        /// </summary>
        private void Initialize(int capacity)
        {
            this.count = 0L;
            if (this.nodePool == null)
            {
                this.nodePool = new PHM(new AJM(), true, capacity);
            }
            else
            {
                this.nodePool.I(capacity);
            }
            OHM node = this.nodePool.jz();
            this.tail = node;
            this.head = node;
        }
    }
}
