namespace A
{
    /// <summary>
    /// Queue node: fw holds the item and Z links to the next node.
    /// </summary>
    internal class BJM : OHM
    {
        public object fw;
        public object Z;

        public BJM()
        {
            this.Initialize(SNM.I);
        }

        public BJM(object value)
        {
            this.Initialize(value);
        }

        /// <summary>
        /// Called when a node leaves the pool, so a reused node carries no old item or link.
        /// </summary>
        public override void I()
        {
            this.Initialize(SNM.I);
        }

        private void Initialize(object value)
        {
            this.fw = value;
            this.Z = SNM.I;
        }
    }
}
