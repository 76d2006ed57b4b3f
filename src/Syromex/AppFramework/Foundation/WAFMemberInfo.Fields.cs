using Syromex.AppFramework.Services;

namespace Syromex.AppFramework.Foundation
{
    public partial class WAFMemberInfo
    {
        /// <summary>
        /// IMember is long-lived, so this reference stays valid across login and logout.
        /// </summary>
        private IMember member;
    }
}
