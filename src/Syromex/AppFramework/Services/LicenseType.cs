namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// Public licence kind, with 0 reserved for Unknown; the internal WAFLicenseType uses 0 for
    /// unlimited, so a direct cast would misread it.
    /// </summary>
    public enum LicenseType
    {
        /// <summary>
        /// 未知授权类型
        /// </summary>
        Unknown     = 0,

        /// <summary>
        /// 无限制
        /// </summary>
        Unlimit     = 1,

        /// <summary>
        /// 使用次数
        /// </summary>
        Number      = 2,

        /// <summary>
        /// 设备台数
        /// </summary>
        Devices     = 3,

        /// <summary>
        /// 授权时限
        /// </summary>
        Period      = 4,

        /// <summary>
        /// 单机台数
        /// </summary>
        Computer    = 5,

        /// <summary>
        /// OEM授权：无需续费
        /// </summary>
        OEM         = 6
    }
}
