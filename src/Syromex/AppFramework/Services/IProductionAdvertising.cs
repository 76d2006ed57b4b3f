using System.Collections.Generic;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// Load fetches the blocks, and Find then picks one by location.
    /// </summary>
    public interface IProductionAdvertisingCollection
    {
        IProductionAdvertising Find(AdvertisingLocation location);
        IAsyncTask Load(SyncLoadKind kind, object userState = null);
    }

    public interface IProductionAdvertising
    {
        IAdvertisingPictureCollection Pictures { get; }
    }

    public interface IAdvertisingPictureCollection : IEnumerable<IAdvertisingPicture>
    {
        int Count { get; }
        /// <summary>
        /// Index runs from 0 to Count - 1.
        /// </summary>
        IAdvertisingPicture this[int index] { get; }
    }

    public interface IAdvertisingPicture
    {
        string ImageUrl { get; }
        /// <summary>
        /// 点击后打开的链接
        /// </summary>
        string ImageHref { get; }
    }
}
