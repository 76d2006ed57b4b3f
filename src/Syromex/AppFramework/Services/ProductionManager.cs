using Syromex.AppFramework.Tasks;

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
        private IAsyncTask firstLoad;

        internal ProductionManagerImp()
        {
        }

        public IProductionCollection Productions
        {
            get { return productions; }
        }

        /// <summary>
        /// The catalogue's first load (the cache, else the server), started once: when the helper
        /// starts, or when a product is first asked for; again when it failed (no server yet).
        /// </summary>
        internal IAsyncTask FirstLoad()
        {
            lock (productions)
            {
                if (firstLoad == null || (firstLoad.IsCompleted && !firstLoad.IsSuccessCompleted))
                {
                    firstLoad = productions.Load(SyncLoadKind.Default);
                }
                return firstLoad;
            }
        }

        /// <summary>
        /// null for an unknown id; waits for the catalogue's first load.
        /// </summary>
        public IProduction GetProduction(ProductionCategory category, string productionId)
        {
            FirstLoad().WaitDone();
            return productions.Find(productionId);
        }
    }
}
