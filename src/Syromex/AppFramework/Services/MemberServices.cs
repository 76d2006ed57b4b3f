using System.Collections.Generic;
using Newtonsoft.Json.Linq;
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
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters["code"] = authCode;
            return SignIn("member.thirdparty.login", parameters, userState);
        }

        /// <summary>
        /// 第三方登录页地址，Result 为 string
        /// </summary>
        public IAsyncTask GetLoginLinkUri(ThirdPartyLoginType type, object userState)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters["type"] = type.ToString();
            return WasClient.Start("member.thirdparty.link", parameters, delegate(JToken data) { return (string)data; }, userState);
        }

        /// <summary>
        /// Sign-in with the e-mail and what the sign-in box holds: a password, or a registration
        /// code, which the server tells apart. Result is the IMember.
        /// </summary>
        public IAsyncTask Login(string email, string passwordOrCode, object userState)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters["email"] = email;
            parameters["password"] = passwordOrCode;
            return SignIn("member.login", parameters, userState);
        }

        /// <summary>
        /// Creates the account and signs it in. Result is the IMember.
        /// </summary>
        public IAsyncTask Register(string email, string password, object userState)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters["email"] = email;
            parameters["password"] = password;
            return SignIn("member.register", parameters, userState);
        }

        /// <summary>
        /// Signs the remembered account in with its token. Result is the IMember.
        /// </summary>
        public IAsyncTask AutoLogin(object userState)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters["token"] = currentMember.Token;
            return SignIn("member.login.token", parameters, userState);
        }

        /// <summary>
        /// Saves the signed-in member's nickname, first and last name; InfoChanged follows a
        /// success. Result is the IMember.
        /// </summary>
        public IAsyncTask UpdateProfile(string nickName, string firstName, string lastName, object userState)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters["token"] = currentMember.Token;
            parameters["nickname"] = nickName;
            parameters["firstname"] = firstName;
            parameters["lastname"] = lastName;
            IAsyncTask task = WasClient.Start("member.profile", parameters, delegate(JToken data)
            {
                currentMember.Fill(data);
                return currentMember;
            }, userState);
            task.Completed += currentMember.OnProfileCompleted;
            return task;
        }

        /// <summary>
        /// Creates the signed-in member's order for a purchase point; the server refuses a member
        /// who is not signed in. Result is the IBuyOrder.
        /// </summary>
        public IAsyncTask CreateOrder(IInAppPurchase purchase, object userState)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters["token"] = currentMember.HasLogon ? currentMember.Token : string.Empty;
            parameters["productId"] = purchase.OwnerProduction.Id;
            parameters["purchaseId"] = purchase.Id;
            return WasClient.Start("order.create", parameters, delegate(JToken data) { return new BuyOrder((JObject)data); }, userState);
        }

        /// <summary>
        /// A sign-in call whose reply is the member: the member takes it, and StatusChanged
        /// follows a success.
        /// </summary>
        private IAsyncTask SignIn(string method, Dictionary<string, string> parameters, object userState)
        {
            IAsyncTask task = WasClient.Start(method, parameters, delegate(JToken data)
            {
                currentMember.SignIn(data);
                return currentMember;
            }, userState);
            task.Completed += currentMember.OnSignInCompleted;
            return task;
        }
    }
}
