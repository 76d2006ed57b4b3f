/*
 * Carries one MIM value, given at construction, that GetProduction returns unchanged to production
 * event handlers.
 */
namespace A
{
    public class ProductionEventArgs : IProductionEventArgs
    {
        private MIM item;

        public ProductionEventArgs(MIM item)
        {
            this.item = item;
        }

        public MIM GetProduction()
        {
            return this.item;
        }
    }
}
