// Stand-in for the vendor's WAS server: the orders it keeps (see Program.cs). A member's licences
// are those of its paid orders; this stand-in, as a billing server, leaves every order unpaid.
using System;
using System.Collections.Generic;

namespace WasServer
{
    public class Order
    {
        public int Number;
        public string MemberId;
        public string ProductId;
        public string PurchaseId;
        /// <summary>When the order was paid; null while it is unpaid.</summary>
        public DateTime? Paid;
        public DateTime Created;
    }

    public class OrdersState
    {
        public int LastNumber;
        public List<Order> Orders = new List<Order>();
    }

    public partial class Server
    {
        private const string OrdersFile = "orders";
    }
}
