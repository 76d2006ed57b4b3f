/*
 * Keeps a first-in, first-out queue that several threads can use without locks, using
 * compare-and-swap on the head and tail fields over linked QueueNode objects. Head points at a
 * sentinel node whose item has already been consumed, and the node after it holds the oldest item.
 * Enqueue takes a node from the pool built in Initialize, and Dequeue hands the old sentinel back
 * to it, so nodes are recycled one per item.
 */
namespace A
{
    using System.Threading;

    /// <summary>
    /// Lock-free queue whose nodes come from a growable NodePool and go back to it after a dequeue.
    /// </summary>
    internal class LockFreeQueue
    {
        private object head;
        private object tail;
        /// <summary>
        /// Raised only after a node is linked and lowered after head moves, so GetCount can briefly
        /// lag the chain under contention.
        /// </summary>
        private long count;
        private NodePool nodePool;

        public LockFreeQueue()
        {
            this.Initialize(0);
        }

        public LockFreeQueue(int capacity)
        {
            this.Initialize(capacity);
        }

        public void Enqueue(object item)
        {
            // The pool is growable, so Take always returns a node.
            QueueNode node = QueueNodeCast.From(this.nodePool.Take());
            node.Item = item;
            QueueNode last;
            while (true)
            {
                last = QueueNodeCast.From(this.tail);
                QueueNode next = QueueNodeCast.From(last.Next);
                // If tail changed between the two reads, last and next may not belong together, so
                // the snapshot is dropped and read again.
                if ((object)last != this.tail)
                {
                    continue;
                }
                // Another thread linked a node but has not yet moved tail, so this thread advances
                // tail for it before retrying.
                if (next != null)
                {
                    Interlocked.CompareExchange(ref this.tail, (object)next, (object)last);
                    continue;
                }
                if (Interlocked.CompareExchange(ref last.Next, (object)node, (object)next) == (object)next)
                {
                    break;
                }
            }
            // This can fail when another thread has already moved tail past node, which leaves the
            // queue correct.
            Interlocked.CompareExchange(ref this.tail, (object)node, (object)last);
            Interlocked.Increment(ref this.count);
        }

        /// <summary>
        /// isEmpty is written only on the empty path, so callers must set it to false first. For
        /// example, after enqueueing a, head is sentinel S and S.Next is a; Dequeue moves head to
        /// a, returns a.Item and sends S to the pool, leaving a as the new sentinel.
        /// </summary>
        public object Dequeue(ref bool isEmpty)
        {
            QueueNode first;
            QueueNode next;
            while (true)
            {
                first = QueueNodeCast.From(this.head);
                QueueNode last = QueueNodeCast.From(this.tail);
                next = QueueNodeCast.From(first.Next);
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
            object item = next.Item;
            Interlocked.Decrement(ref this.count);
            first.Item = SNM.I;
            this.nodePool.Return((PoolNode)first);
            return item;
        }

        public void Clear()
        {
            this.Initialize(0);
        }

        public void Reset(int capacity)
        {
            this.Initialize(capacity);
        }

        public long GetCount()
        {
            return this.count;
        }

        /// <summary>
        /// Starts a new chain with one pool node as sentinel. With capacity 3 the pool holds 3
        /// spare nodes, and taking the sentinel leaves 2.
        /// </summary>
        private void Initialize(int capacity)
        {
            this.count = 0L;
            if (this.nodePool == null)
            {
                this.nodePool = new NodePool(new QueueNodeFactory(), true, capacity);
            }
            else
            {
                this.nodePool.Reset(capacity);
            }
            PoolNode node = this.nodePool.Take();
            this.tail = node;
            this.head = node;
        }
    }
}
