using System;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// A product known to the service. Id is the text identifier and PID the numeric one.
    /// </summary>
    public interface IProduction
    {
        /// <summary>
        /// 产品标识，如 com.syromex.waf
        /// </summary>
        string Id { get; }
        /// <summary>
        /// 数字产品号
        /// </summary>
        string PID { get; }
        string Name { get; }
        string Description { get; }
        string PictureUrl { get; }
        /// <summary>
        /// Applied as the active language when this product's uninstall form opens.
        /// </summary>
        string Language { get; }
        /// <summary>
        /// 以 ; 分隔的日志文件
        /// </summary>
        string LogPaths { get; }
        string Sku { get; }
        bool IsCustomized { get; }
        bool IsInstalled { get; }
        DateTime InstallDate { get; }
        string[] MutexProductions { get; }
        IInAppPurchaseCollection InAppPurchases { get; }
        IInAppPurchaseLicenseCollection Licenses { get; }
        IProductionAdvertisingCollection Advertisings { get; }
        IProductRecommendCollection Recommends { get; }

        /// <summary>
        /// Update check over the given range, run as a task.
        /// </summary>
        IAsyncTask CheckUpdate(CheckUpdateRange range, object userState);
        /// <summary>
        /// 下载安装程序；Completed 的 sender 是 IDownloadAsyncTask
        /// </summary>
        IAsyncTask Download(bool silent, object userState);
        void Execute(IntPtr hwnd, ExecuteWait wait = ExecuteWait.None);
        string GetLink(ProductionLinkType type);
        void OnFeatureShowing(IntPtr hwnd, string functionId);
        /// <summary>
        /// 重新读取安装状态
        /// </summary>
        void Refresh();

        /// <summary>
        /// LastExit, Install and Remove report state changes. Refresh rereads installation state on
        /// demand.
        /// </summary>
        event EventHandler LastExit;
        event EventHandler Install;
        event EventHandler Remove;
    }
}
