using Syromex.AppFramework.Services;

namespace Syromex.AppFramework.Foundation
{
    public partial class AppItemControl
    {
        /// <summary>
        /// Typed as the IProduction service interface, not a concrete class.
        /// </summary>
        private IProduction production;
    }
}
