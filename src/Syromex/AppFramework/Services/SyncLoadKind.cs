namespace Syromex.AppFramework.Services
{
    public enum SyncLoadKind
    {
        /// <summary>
        /// 读取本地缓存，过期时再从服务器加载
        /// </summary>
        Default,

        /// <summary>
        /// 只读本地缓存
        /// </summary>
        LocalOnly,

        /// <summary>
        /// 同Default
        /// </summary>
        AutoLoad,

        /// <summary>
        /// 从服务器加载
        /// </summary>
        Load,

        /// <summary>
        /// 总是从服务器重新加载
        /// </summary>
        Force,
        Forced = Force
    }
}
