using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// An order of the member, from the billing server's `order.create` reply. The server keeps no
    /// phone, follow-up page or generated password for an order, so those are empty.
    /// </summary>
    internal class BuyOrder : IBuyOrder
    {
        private readonly JObject data;
        private readonly List<IOrderItem> items = new List<IOrderItem>();

        internal BuyOrder(JObject data)
        {
            this.data = data;
            foreach (JObject item in data["items"])
            {
                items.Add(new OrderItem(item));
            }
        }

        public int OrderId { get { return (int)data["id"]; } }
        public string OrderNum { get { return (string)data["number"]; } }
        public string ProductionId { get { return (string)data["productId"]; } }
        public string IAPId { get { return (string)data["purchaseId"]; } }
        public string CartUrl { get { return (string)data["cartUrl"]; } }
        public string RePurchaseUrl { get { return (string)data["rePurchaseUrl"]; } }
        public string OpenWebpage { get { return string.Empty; } }
        public string TrackHost { get { return (string)data["trackHost"]; } }
        public string Phone { get { return string.Empty; } }
        public string BuyMail { get { return (string)data["email"]; } }
        public string UserName { get { return (string)data["userName"]; } }
        public string UserEmail { get { return (string)data["email"]; } }
        public string UserType { get { return (string)data["userType"]; } }
        public string UserPassword { get { return string.Empty; } }
        public IOrderItem[] OrderItems { get { return items.ToArray(); } }

        /// <summary>
        /// Asks the server for the member's order: Success once it is paid, Failed while unpaid.
        /// A paid order brings its licence, so the member's licences load again before Success.
        /// </summary>
        public IAsyncTask Check(object userState)
        {
            Member member = (Member)MemberServices.CurrentMember;
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters["token"] = member.Token;
            parameters["id"] = OrderId.ToString();
            return WasClient.Run(delegate(AsyncTask t, object s)
            {
                t.Result = WasClient.Call("order.check", parameters);
                return t.ExecuteTask(member.Licenses.Load(SyncLoadKind.Force));
            }, userState);
        }
    }

    internal class OrderItem : IOrderItem
    {
        private readonly JObject data;

        internal OrderItem(JObject data)
        {
            this.data = data;
        }

        public string Id { get { return (string)data["id"]; } }
        public string Name { get { return (string)data["name"]; } }
        public string LicenseName { get { return (string)data["licenseName"]; } }
    }
}
