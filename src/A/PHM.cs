namespace A
{
    using System.Threading;

    /// <summary>
    /// Lock-free pool of reusable nodes kept as a linked queue with a sentinel head; a node taken
    /// out is reset before it is handed back.
    /// </summary>
    internal class PHM
    {
        private object head;
        private object tail;
        private long count;
        private bool growable;
        private NHM factory;

        public PHM(NHM factory, bool growable)
        {
            this.factory = factory;
            this.growable = growable;
            this.Initialize(0);
        }

        public PHM(NHM factory, bool growable, int capacity)
        {
            this.factory = factory;
            this.growable = growable;
            this.Initialize(capacity);
        }

        public void I(OHM node)
        {
            node.Z();
            OHM last;
            while (true)
            {
                // Reread tail until the snapshot still matches the field, so a node linked by
                // another thread is never missed.
                last = ROM.I(this.tail);
                OHM next = ROM.I(last.ff);
                if ((object)last != this.tail)
                {
                    continue;
                }
                if (next != null)
                {
                    Interlocked.CompareExchange(ref this.tail, (object)next, (object)last);
                    continue;
                }
                if (Interlocked.CompareExchange(ref last.ff, (object)node, (object)next) == (object)next)
                {
                    break;
                }
            }
            // Failing here is harmless: another thread has already moved tail past this node.
            Interlocked.CompareExchange(ref this.tail, (object)node, (object)last);
            Interlocked.Increment(ref this.count);
        }

        public OHM jz()
        {
            bool empty = false;
            OHM first;
            while (true)
            {
                // The node taken out is the old sentinel, and the next node becomes the new
                // sentinel.
                first = ROM.I(this.head);
                OHM last = ROM.I(this.tail);
                OHM next = ROM.I(first.ff);
                if ((object)first != this.head)
                {
                    continue;
                }
                // Head equals tail with no successor means the pool is empty; with a successor,
                // tail is lagging and gets advanced first.
                if ((object)first == (object)last)
                {
                    if (next == null)
                    {
                        empty = true;
                        break;
                    }
                    Interlocked.CompareExchange(ref this.tail, (object)next, (object)last);
                    continue;
                }
                if (Interlocked.CompareExchange(ref this.head, (object)next, (object)first) == (object)first)
                {
                    break;
                }
            }
            if (!empty)
            {
                Interlocked.Decrement(ref this.count);
                first.I();
                return first;
            }
            // On empty, a growable pool makes a fresh node; a fixed pool has none to give and
            // returns null, keeping its sentinel in the structure.
            if (this.growable)
            {
                return this.factory.I();
            }
            return null;
        }

        public void ka()
        {
            this.I(0);
        }

        /// <summary>
        /// Resets count and installs a new sentinel plus capacity nodes; nodes from before are
        /// dropped, not reused.
        /// </summary>
        public void I(int capacity)
        {
            this.count = 0L;
            this.Initialize(capacity);
        }

        public long I()
        {
            return this.count;
        }

        private void Initialize(int capacity)
        {
            OHM node = this.factory.I();
            this.tail = node;
            this.head = node;
            if (capacity <= 0)
            {
                return;
            }
            // Count starts at one, so capacity 3 adds three nodes after the sentinel.
            for (int index = 1; index <= capacity; index++)
            {
                this.I(this.factory.I());
            }
        }
    }
}
