using System.Collections.Generic;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Services
{
    public interface IProductionCollection : IEnumerable<IProduction>
    {
        IAsyncTask Load(SyncLoadKind kind, object userState = null);
        /// <summary>
        /// Raised per product. The args carry the product added or removed.
        /// </summary>
        event IProductionEventHandler ProductionAdded;
        event IProductionEventHandler ProductionRemoved;
    }
}
