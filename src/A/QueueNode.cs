namespace A
{
    /// <summary>
    /// Queue node: Item holds the item and Next links to the next node.
    /// </summary>
    internal class QueueNode : PoolNode
    {
        public object Item;
        public object Next;

        public QueueNode()
        {
            this.Initialize(SNM.I);
        }

        public QueueNode(object value)
        {
            this.Initialize(value);
        }

        /// <summary>
        /// Called when a node leaves the pool, so a reused node carries no old item or link.
        /// </summary>
        public override void Reset()
        {
            this.Initialize(SNM.I);
        }

        private void Initialize(object value)
        {
            this.Item = value;
            this.Next = SNM.I;
        }
    }
}
