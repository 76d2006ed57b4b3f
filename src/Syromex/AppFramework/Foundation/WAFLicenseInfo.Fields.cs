using Syromex.AppFramework.Services;

namespace Syromex.AppFramework.Foundation
{
    public partial class WAFLicenseInfo
    {
        /// <summary>
        /// Kind of license this info object describes.
        /// </summary>
        private LicenseType licenseType;
    }
}
