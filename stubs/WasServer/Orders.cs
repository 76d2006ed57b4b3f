// Stand-in for the vendor's WAS server as a billing server: the orders it numbers and keeps (see
// Program.cs), their checkout pages and the tracking hits of the purchase result page. A member's
// licences are those of its paid orders; this stand-in receives no payment, so it answers every
// order unpaid until a test's call (test.order.pay) marks one paid.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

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
    }

    public class OrdersState
    {
        public int LastNumber;
        public List<Order> Orders = new List<Order>();
    }

    /// <summary>A page hit on the tracking host, with its decoded "p" query.</summary>
    public class TrackingHit
    {
        public string Page;
        public string Query;
        public DateTime Time;
    }

    public partial class Server
    {
        private const string OrdersFile = "orders";
        private const string TrackingFile = "tracking";

        /// <summary>A purchase of the catalogue's product, or null.</summary>
        private JObject Purchase(string productId, string purchaseId)
        {
            string language;
            JObject product = Product(Catalog(null, out language), productId);
            if (product == null)
                return null;
            foreach (JObject purchase in product["purchases"])
            {
                if (string.Equals((string)purchase["id"], purchaseId, StringComparison.OrdinalIgnoreCase))
                    return purchase;
            }
            return null;
        }

        /// <summary>The order of a number ("7" or "00000007"); 404 when there is none.</summary>
        private static Order FindOrder(OrdersState state, string number)
        {
            int value;
            Order order = int.TryParse(number, out value) ? state.Orders.Find(o => o.Number == value) : null;
            if (order == null)
                throw new WasError(404, "There is no order " + number + ".");
            return order;
        }

        /// <summary>The purchase with the words of its licence kind.</summary>
        private static object Item(JObject purchase)
        {
            JToken license = purchase["license"];
            string type = (string)license["type"];
            string name = type == "Period" ? (string)license["typeName"] ?? license["days"] + " days"
                : type == "Devices" ? license["number"] + " devices" : "Lifetime";
            return new { id = (string)purchase["id"], name = (string)purchase["name"], licenseName = name };
        }

        /// <summary>An order for a purchase of the catalogue, for the signed-in member.</summary>
        [Method("order.create")]
        private object CreateOrder(Request request)
        {
            Account member = MemberOf(request);
            JObject purchase = Purchase(request.Required("productId"), request.Required("purchaseId"));
            if (purchase == null)
                throw new WasError(404, "The purchase " + request["purchaseId"] + " is not sold for " + request["productId"] + ".");
            OrdersState state = Load<OrdersState>(OrdersFile);
            Order order = new Order { Number = ++state.LastNumber, MemberId = member.Id, ProductId = request["productId"], PurchaseId = (string)purchase["id"] };
            state.Orders.Add(order);
            Save(OrdersFile, state);
            string cart = request.BaseUrl + "/checkout/" + order.Number;
            return new
            {
                id = order.Number,
                number = order.Number.ToString("D8"),
                productId = order.ProductId,
                purchaseId = order.PurchaseId,
                cartUrl = cart,
                rePurchaseUrl = cart,
                trackHost = request.BaseUrl + "/track",
                email = member.Email,
                userName = member.ThirdParty != null ? member.NickName : null,
                userType = member.ThirdParty,
                items = new[] { Item(purchase) }
            };
        }

        /// <summary>Succeeds for a paid order of the member; an unpaid one is answered 402.</summary>
        [Method("order.check")]
        private object CheckOrder(Request request)
        {
            Account member = MemberOf(request);
            Order order = FindOrder(Load<OrdersState>(OrdersFile), request.Required("id"));
            if (order.MemberId != member.Id)
                throw new WasError(404, "There is no order " + request["id"] + ".");
            if (order.Paid == null)
                throw new WasError(402, "The payment for order " + order.Number.ToString("D8") + " has not been received.");
            return order.Paid;
        }

        /// <summary>Marks an order paid. Only tests call it: this stand-in receives no payment.</summary>
        [Method("test.order.pay")]
        private object PayOrder(Request request)
        {
            OrdersState state = Load<OrdersState>(OrdersFile);
            Order order = FindOrder(state, request.Required("id"));
            order.Paid = DateTime.UtcNow;
            Save(OrdersFile, state);
            return order.Paid;
        }

        /// <summary>/checkout/&lt;number&gt;: the order's items and the way back to the helper.</summary>
        [Page("checkout")]
        private PageReply CheckoutPage(Request request)
        {
            Order order;
            try
            {
                order = FindOrder(Load<OrdersState>(OrdersFile), request.SubPath);
            }
            catch (WasError)
            {
                return null;
            }
            JObject item = JObject.FromObject(Item(Purchase(order.ProductId, order.PurchaseId)));
            return PageReply.Html(string.Format(
                "<html><head><title>Checkout</title></head><body><h2>Order {0}</h2>" +
                "<ul><li>{1} - {2}</li></ul><p>Please pay for your order, then return to the app.</p>" +
                "<p><a href=\"waf://paid?order={0}\">I have finished paying</a></p></body></html>",
                order.Number.ToString("D8"), WebUtility.HtmlEncode((string)item["name"]), WebUtility.HtmlEncode((string)item["licenseName"])));
        }

        /// <summary>/track/&lt;page&gt;?p=: a hit of the purchase result page, kept.</summary>
        [Page("track")]
        private PageReply TrackPage(Request request)
        {
            List<TrackingHit> hits = Load<List<TrackingHit>>(TrackingFile);
            string query = string.IsNullOrEmpty(request["p"]) ? string.Empty : Uri.UnescapeDataString(Encoding.UTF8.GetString(Convert.FromBase64String(request["p"].Replace(' ', '+'))));
            hits.Add(new TrackingHit { Page = request.SubPath, Query = query, Time = DateTime.UtcNow });
            Save(TrackingFile, hits);
            return PageReply.Html("<html><body></body></html>");
        }
    }
}
