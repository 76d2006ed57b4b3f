// Stand-in for the vendor's WAS server: its member accounts and sign-in tokens (see Program.cs).
// As a licence server it always refuses a registration code.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace WasServer
{
    public class Account
    {
        public string Id;
        public string Email;
        public string Password;
        public string NickName;
        public string FirstName;
        public string LastName;
        /// <summary>The ThirdPartyLoginType name of an account made by a third-party sign-in.</summary>
        public string ThirdParty;
        public bool Blacklist;
    }

    public class AccountsState
    {
        public int LastId;
        public List<Account> Accounts = new List<Account>();
        /// <summary>Token issued at sign-in → member id; sign-out removes it.</summary>
        public Dictionary<string, string> Tokens = new Dictionary<string, string>();
        /// <summary>One-time codes of the provider pages → "&lt;ThirdPartyLoginType&gt;/&lt;provider user&gt;".</summary>
        public Dictionary<string, string> ThirdPartyCodes = new Dictionary<string, string>();
    }

    public partial class Server
    {
        private const string AccountsFile = "accounts";

        /// <summary>The member whose token the request carries; 401 when it is unknown.</summary>
        private Account MemberOf(Request request)
        {
            AccountsState state = Load<AccountsState>(AccountsFile);
            string memberId;
            if (state.Tokens.TryGetValue(request["token"] ?? string.Empty, out memberId))
            {
                Account account = state.Accounts.Find(a => a.Id == memberId);
                if (account != null)
                    return account;
            }
            throw new WasError(401, "Your sign-in has expired. Please sign in again.");
        }

        private static Account FindByEmail(AccountsState state, string email)
        {
            return state.Accounts.Find(a => string.Equals(a.Email, email, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>A new account, kept in state (not yet saved).</summary>
        private static Account AddAccount(AccountsState state, string email, string password, string thirdParty)
        {
            Account account = new Account { Id = (++state.LastId).ToString(), Email = email, Password = password, ThirdParty = thirdParty };
            state.Accounts.Add(account);
            return account;
        }

        /// <summary>Issues a token for the account, saves the state and answers the member.</summary>
        private object SignIn(Request request, AccountsState state, Account account)
        {
            string token = Guid.NewGuid().ToString("N");
            state.Tokens[token] = account.Id;
            Save(AccountsFile, state);
            return MemberReply(request, account, token);
        }

        private static object MemberReply(Request request, Account account, string token)
        {
            return new
            {
                id = account.Id,
                email = account.Email,
                username = account.Email,
                nickname = account.NickName,
                firstname = account.FirstName,
                lastname = account.LastName,
                avatar = ImageUrl(request, 80, 80, "avatar-" + account.Id),
                thirdparty = account.ThirdParty,
                blacklist = account.Blacklist,
                token = token
            };
        }

        [Method("member.register")]
        private object Register(Request request)
        {
            string email = request.Required("email").Trim();
            string password = request.Required("password");
            AccountsState state = Load<AccountsState>(AccountsFile);
            if (FindByEmail(state, email) != null)
                throw new WasError(409, "This e-mail address is already registered. Please sign in.");
            return SignIn(request, state, AddAccount(state, email, password, null));
        }

        /// <summary>E-mail and password, or e-mail and registration code (always refused).</summary>
        [Method("member.login")]
        private object Login(Request request)
        {
            string email = request.Required("email").Trim();
            string password = request.Required("password");
            AccountsState state = Load<AccountsState>(AccountsFile);
            Account account = FindByEmail(state, email);
            if (account != null && account.Password == password)
                return SignIn(request, state, account);
            // The sign-in box takes a password or a registration code (dash-separated groups of
            // four or more letters or digits); a code goes to the licence server, which refuses it.
            if (Regex.IsMatch(password, "^[A-Za-z0-9]{4,}(-[A-Za-z0-9]{4,}){2,}$"))
                throw new WasError(471, "The registration code was not accepted.");
            if (account == null)
                throw new WasError(460, "No account is registered with this e-mail address.");
            throw new WasError(461, "The password is wrong.");
        }

        [Method("member.login.token")]
        private object LoginWithToken(Request request)
        {
            return MemberReply(request, MemberOf(request), request["token"]);
        }

        [Method("member.logout")]
        private object Logout(Request request)
        {
            MemberOf(request);
            AccountsState state = Load<AccountsState>(AccountsFile);
            state.Tokens.Remove(request["token"]);
            Save(AccountsFile, state);
            return null;
        }

        [Method("member.password")]
        private object ChangePassword(Request request)
        {
            string memberId = MemberOf(request).Id;
            string newPassword = request.Required("new");
            AccountsState state = Load<AccountsState>(AccountsFile);
            Account account = state.Accounts.Find(a => a.Id == memberId);
            if (account.Password != request["old"])
                throw new WasError(462, "The old password is wrong.");
            account.Password = newPassword;
            Save(AccountsFile, state);
            return null;
        }

        [Method("member.profile")]
        private object UpdateProfile(Request request)
        {
            string memberId = MemberOf(request).Id;
            AccountsState state = Load<AccountsState>(AccountsFile);
            Account account = state.Accounts.Find(a => a.Id == memberId);
            account.NickName = request["nickname"];
            account.FirstName = request["firstname"];
            account.LastName = request["lastname"];
            Save(AccountsFile, state);
            return MemberReply(request, account, request["token"]);
        }
    }
}
