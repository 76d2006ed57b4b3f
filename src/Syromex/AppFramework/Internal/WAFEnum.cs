/*
 * Internal enumerations with explicit integer values, used alongside the public types: buy-click
 * type, authorization outcome and license kind.
 */
namespace Syromex.AppFramework.Internal
{
    enum BuyClickedType : int
    {
        BuyClickedType_Buy = 0,
        BuyClickedType_Renew = 1
    };
    /// <summary>
    /// Zero means no authority, 1 and 2 grant full or trial use, 3 to 6 are rejection reasons, and
    /// 7 is a special failure.
    /// </summary>
    enum WAFKitAuthority : int
    {
        WAFKitAuthorityNone = 0,
        WAFKitAuthorityAuthorited = 1,
        WAFKitAuthorityTry = 2,
        WAFKitAuthorityReject_Refund = 3,
        WAFKitAuthorityReject_DeviceCount = 4,
        WAFKitAuthorityReject_Expired = 5,
        WAFKitAuthorityReject_UseCount = 6,
        WAFKitAuthorityFailed_Especial = 7
    };

    /// <summary>
    /// Each type pairs a lifetime or expiring term with no limit, a device limit or a use-count
    /// limit.
    /// </summary>
    enum WAFLicenseType
    {
        WAFLicenseType_Unlimit = 0,
        WAFLicenseType_Expire = 1,
        WAFLicenseTypeDevices_LifeTime = 2,
        WAFLicenseTypeDevices_Expire = 3,
        WAFLicenseTypeTimes_LifeTime = 4,
        WAFLicenseTypeTimes_Expire = 5
    };
}
