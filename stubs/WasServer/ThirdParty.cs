// Stand-in for the vendor's WAS server and for the third-party providers' sign-in pages (see
// Program.cs): a provider page per ThirdPartyLoginType whose "Allow" link goes to the helper's
// waf: address with a one-time code, and the call that turns that code into a member.
using System;
using System.Web;

namespace WasServer
{
    public partial class Server
    {
        /// <summary>The ThirdPartyLoginType names.</summary>
        private static readonly string[] Providers = { "Facebook", "Twitter", "Google" };

        private static string Provider(string type)
        {
            return Array.Find(Providers, p => string.Equals(p, type, StringComparison.OrdinalIgnoreCase));
        }

        [Method("member.thirdparty.link")]
        private object ThirdPartyLink(Request request)
        {
            string provider = Provider(request.Required("type"));
            if (provider == null)
                throw new WasError(400, "Unknown sign-in provider: " + request["type"]);
            return request.BaseUrl + "/thirdparty/" + provider;
        }

        /// <summary>
        /// /thirdparty/&lt;type&gt;[?user=&lt;provider user&gt;]: the provider's consent page for that
        /// user ("user" when none is named); each view issues a new one-time code.
        /// </summary>
        [Page("thirdparty")]
        private PageReply ThirdPartyPage(Request request)
        {
            string provider = Provider(request.SubPath);
            if (provider == null)
                return null;
            string user = string.IsNullOrEmpty(request["user"]) ? "user" : request["user"];
            string code = Guid.NewGuid().ToString("N");
            AccountsState state = Load<AccountsState>(AccountsFile);
            state.ThirdPartyCodes[code] = provider + "/" + user;
            Save(AccountsFile, state);
            return PageReply.Html(string.Format(
                "<html><head><title>{0} sign-in</title></head><body><h3>{0}</h3>" +
                "<p>Sign in to the app with your {0} account {1}?</p>" +
                "<p><a href=\"waf://login?result={2}\">Allow</a> &nbsp; <a href=\"javascript:window.close()\">Cancel</a></p></body></html>",
                provider, HttpUtility.HtmlEncode(user), code));
        }

        /// <summary>The provider user of a one-time code, signed in (a new account the first time).</summary>
        [Method("member.thirdparty.login")]
        private object ThirdPartyLogin(Request request)
        {
            AccountsState state = Load<AccountsState>(AccountsFile);
            string code = request.Required("code");
            string identity;
            if (!state.ThirdPartyCodes.TryGetValue(code, out identity))
                throw new WasError(471, "The sign-in code is not valid or has been used.");
            state.ThirdPartyCodes.Remove(code);
            string[] parts = identity.Split(new[] { '/' }, 2);
            string email = parts[1] + "@" + parts[0].ToLowerInvariant() + ".example";
            Account account = FindByEmail(state, email);
            if (account == null)
            {
                account = AddAccount(state, email, Guid.NewGuid().ToString("N"), parts[0]);
                account.NickName = parts[1];
            }
            return SignIn(request, state, account);
        }
    }
}
