using System.Collections.Generic;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// Callers must handle a null result from Find.
    /// </summary>
    public interface IInAppPurchaseCollection : IEnumerable<IInAppPurchase>
    {
        int Count { get; }
        /// <summary>
        /// null when not found
        /// </summary>
        IInAppPurchase Find(string id);
        /// <summary>
        /// Asynchronous load from the service. LoadFormLocalFile is the synchronous path from the
        /// cache.
        /// </summary>
        IAsyncTask Load(SyncLoadKind kind, object userState = null);
        /// <summary>
        /// 从本地缓存文件同步重新加载
        /// </summary>
        void LoadFormLocalFile();
    }
}
