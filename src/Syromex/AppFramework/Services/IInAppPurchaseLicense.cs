using System;

namespace Syromex.AppFramework.Services
{
    public interface IInAppPurchaseLicense
    {
        IInAppPurchase IAPInfo { get; }
        string ProductionId { get; }
        LicenseType LicenseType { get; }
        string LicenseTypeName { get; }
        /// <summary>
        /// DateTime.MaxValue 表示永久
        /// </summary>
        DateTime ExpireDate { get; }
        /// <summary>
        /// Days left on the license. Compare ExpireDate with DateTime.MaxValue first, since that
        /// value means permanent.
        /// </summary>
        int RemainingDays { get; }
        /// <summary>
        /// Usage counts of this license. UsedDevices lists what is counted as used.
        /// </summary>
        int UsableNumber { get; }
        int UsedNumber { get; }
        int RemainingNumber { get; }
        string[] UsedDevices { get; }
        bool AuthDisplay { get; }
        AuthorizationStatus Check(string functionId = null);
    }
}
