using System;
using System.Collections;
using System.Collections.Generic;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// The product catalogue. It comes from the store server, so for now it stays empty and a load
    /// from the server completes Failed.
    /// </summary>
    internal class ProductionCollection : IProductionCollection
    {
        private readonly List<IProduction> items = new List<IProduction>();

        public IProduction Find(string productionId)
        {
            if (string.IsNullOrEmpty(productionId))
            {
                return null;
            }
            foreach (IProduction production in items)
            {
                if (string.Equals(production.Id, productionId, StringComparison.OrdinalIgnoreCase))
                {
                    return production;
                }
            }
            return null;
        }

        public IAsyncTask Load(SyncLoadKind kind, object userState = null)
        {
            return ServerTasks.Load(kind, ServerTasks.StoreServerMissing, userState);
        }

        public IEnumerator<IProduction> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public event IProductionEventHandler ProductionAdded;
        public event IProductionEventHandler ProductionRemoved;
    }
}
