using Syromex.AppFramework.Services;

namespace Syromex.AppFramework.Foundation
{
    public partial class InvalidItemControl
    {
        /// <summary>
        /// Private license reference; it defaults to null until this class assigns it.
        /// </summary>
        private IInAppPurchaseLicense license;
    }
}
