namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// Public authorization state; numbering differs from the internal WAFKitAuthority codes, so
    /// converting between them needs an explicit mapping rather than a cast.
    /// </summary>
    public enum AuthorizationStatus
    {
        /// <summary>
        /// 未知状态
        /// </summary>
        Unknown     = 0,

        /// <summary>
        /// 正常授权状态
        /// </summary>
        OK          = 1,

        /// <summary>
        /// 警告状态：授权的中间状态
        /// </summary>
        Warning     = 2,

        /// <summary>
        /// 退款状态
        /// </summary>
        Refund      = 3,

        /// <summary>
        /// 试用状态
        /// </summary>
        Trial       = 4,

        /// <summary>
        /// 授权授权已过期
        /// </summary>
        Expired     = 5,

        /// <summary>
        /// 超过设备限制数量
        /// </summary>
        ExceedDevices = 6,

        /// <summary>
        /// 超过使用次数限制
        /// </summary>
        ExceedTimes   = 7,

        /// <summary>
        /// 授权功能列在blacklist中
        /// </summary>
        Blacklist   = 8
    }
}
