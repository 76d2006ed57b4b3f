using Syromex.AppFramework.Services;

namespace Syromex.AppFramework.Foundation
{
    public partial class ChangePasswordPage
    {
        /// <summary>
        /// Typed as the IMember service interface, not a concrete class.
        /// </summary>
        private IMember member;
    }
}
