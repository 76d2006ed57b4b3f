namespace A
{
    /// <summary>
    /// Factory for the node pool; each call gives a new QueueNode.
    /// </summary>
    internal class QueueNodeFactory : PoolNodeFactory
    {
        public override PoolNode Create()
        {
            return new QueueNode();
        }
    }
}
