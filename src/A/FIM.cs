namespace A
{
    /// <summary>
    /// Event arguments that carry one MIM item.
    /// </summary>
    public class FIM : EIM
    {
        private MIM item;

        public FIM(MIM item)
        {
            this.item = item;
        }

        public MIM I()
        {
            return this.item;
        }
    }
}
