namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// These constants only rename LicenseType members, so each compares equal to the member it
    /// names.
    /// </summary>
    public static class ServicesConfiguration
    {
        /// <summary>
        /// 永久授权：只显示有效期
        /// </summary>
        public const LicenseType NonConsumable = LicenseType.Unlimit;

        /// <summary>
        /// 按天计算的授权
        /// </summary>
        public const LicenseType Limitless_Days = LicenseType.Period;

        /// <summary>
        /// 按设备计算的授权
        /// </summary>
        public const LicenseType Limitless_Devices = LicenseType.Devices;
    }
}
