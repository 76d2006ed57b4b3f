/*
 * Holds spare PoolNode objects in a lock-free linked list threaded through each node's PoolNext
 * field, using the same compare-and-swap scheme as the queue. A sentinel sits at head, Return
 * appends at tail, and Take unlinks from head. The node Take hands out is the old sentinel, reset
 * first, while its successor becomes the new sentinel. When only the sentinel is left, the
 * growable flag decides between building a node with the factory and returning null.
 */
namespace A
{
    using System.Threading;

    internal class NodePool
    {
        private object head;
        private object tail;
        /// <summary>
        /// Counts spare nodes only; the sentinel is never included.
        /// </summary>
        private long count;
        private bool growable;
        private PoolNodeFactory factory;

        public NodePool(PoolNodeFactory factory, bool growable)
        {
            this.factory = factory;
            this.growable = growable;
            this.Initialize(0);
        }

        public NodePool(PoolNodeFactory factory, bool growable, int capacity)
        {
            this.factory = factory;
            this.growable = growable;
            this.Initialize(capacity);
        }

        public void Return(PoolNode node)
        {
            // Z runs on the node before it is linked at the tail, while no other thread can reach
            // it through the list.
            node.Z();
            PoolNode last;
            while (true)
            {
                last = PoolNodeCast.From(this.tail);
                PoolNode next = PoolNodeCast.From(last.PoolNext);
                if ((object)last != this.tail)
                {
                    continue;
                }
                if (next != null)
                {
                    Interlocked.CompareExchange(ref this.tail, (object)next, (object)last);
                    continue;
                }
                if (Interlocked.CompareExchange(ref last.PoolNext, (object)node, (object)next) == (object)next)
                {
                    break;
                }
            }
            Interlocked.CompareExchange(ref this.tail, (object)node, (object)last);
            Interlocked.Increment(ref this.count);
        }

        public PoolNode Take()
        {
            bool empty = false;
            PoolNode first;
            while (true)
            {
                first = PoolNodeCast.From(this.head);
                PoolNode last = PoolNodeCast.From(this.tail);
                PoolNode next = PoolNodeCast.From(first.PoolNext);
                if ((object)first != this.head)
                {
                    continue;
                }
                // Head equal to tail with no successor means only the sentinel remains. If there
                // is a successor, tail is lagging and is moved forward first.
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
                // Reset clears state left by the node's previous user before the caller gets it.
                first.Reset();
                return first;
            }
            // On empty, a growable pool makes a fresh node; a fixed pool has none to give and
            // returns null, keeping its sentinel in the structure.
            if (this.growable)
            {
                return this.factory.Create();
            }
            return null;
        }

        public void Clear()
        {
            this.Reset(0);
        }

        public void Reset(int capacity)
        {
            // Count is zeroed before Initialize, whose Return calls then add capacity back one at
            // a time.
            this.count = 0L;
            this.Initialize(capacity);
        }

        public long GetCount()
        {
            return this.count;
        }

        /// <summary>
        /// Builds a new sentinel and then capacity spare nodes through Return, so capacity 3
        /// creates 4 nodes and leaves count at 3. Nodes in the previous chain can no longer be
        /// reached from head or tail.
        /// </summary>
        private void Initialize(int capacity)
        {
            PoolNode node = this.factory.Create();
            this.tail = node;
            this.head = node;
            if (capacity <= 0)
            {
                return;
            }
            for (int index = 1; index <= capacity; index++)
            {
                this.Return(this.factory.Create());
            }
        }
    }
}
