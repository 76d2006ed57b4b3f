namespace Syromex.AppFramework.Services
{
    public enum CheckUpdateRange
    {
        /// <summary>
        /// 用户手动检查更新
        /// </summary>
        Manual,

        /// <summary>
        /// 后台自动检查
        /// </summary>
        AutoReady
    }
}
