// Stand-in for the vendor's WAS server: its member accounts and sign-in tokens (see Program.cs).
using System;
using System.Collections.Generic;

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
    }
}
