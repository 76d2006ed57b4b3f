namespace Syromex.AppFramework.Services
{
    public static class ProductionManager
    {
        private static readonly ProductionManagerImp instance = new ProductionManagerImp();

        public static ProductionManagerImp Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// 服务器请求和本地化产品数据使用的语言
        /// </summary>
        public static string CurrentLanguage { get; set; }
    }

    public class ProductionManagerImp
    {
        private readonly ProductionCollection productions = new ProductionCollection();

        internal ProductionManagerImp()
        {
        }

        public IProductionCollection Productions
        {
            get { return productions; }
        }

        /// <summary>
        /// null for an unknown id
        /// </summary>
        public IProduction GetProduction(ProductionCategory category, string productionId)
        {
            return productions.Find(productionId);
        }
    }
}
