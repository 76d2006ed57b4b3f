using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Services
{
    public static class MemberServices
    {
        private static readonly MemberServicesImp instance = new MemberServicesImp();

        public static MemberServicesImp Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Never null and never replaced: login and logout change its state.
        /// </summary>
        public static IMember CurrentMember
        {
            get { return instance.CurrentMember; }
        }
    }

    public class MemberServicesImp
    {
        private readonly Member currentMember = new Member();

        internal MemberServicesImp()
        {
        }

        public IMember CurrentMember
        {
            get { return currentMember; }
        }

        /// <summary>
        /// 第三方登录：authCode 来自登录页的回调；成功时 Result 为 IMember
        /// </summary>
        public IAsyncTask Login(string authCode, object userState)
        {
            return ServerTasks.Failed(ServerTasks.MemberServerMissing, userState);
        }

        /// <summary>
        /// 第三方登录页地址，Result 为 string
        /// </summary>
        public IAsyncTask GetLoginLinkUri(ThirdPartyLoginType type, object userState)
        {
            return ServerTasks.Failed(ServerTasks.MemberServerMissing, userState);
        }
    }
}
