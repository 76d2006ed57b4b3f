using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// This is the Completed sender of IProduction.Download, so Install can only follow a finished
    /// download.
    /// </summary>
    public interface IDownloadAsyncTask : IAsyncTask
    {
        /// <summary>
        /// 运行已下载的安装程序
        /// </summary>
        IAsyncTask Install(object userState);
    }
}
