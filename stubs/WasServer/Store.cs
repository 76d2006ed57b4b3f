// Stand-in for the vendor's WAS server: the store and operations side (see Program.cs). It serves
// the product catalogue shipped beside it (catalog.json: products, in-app purchases, links,
// versions, ads, recommendations, pop-ups, bubbles and their plain HTML pages) in the language
// asked for, falling back to en-US, the update check, and a member's licences from its paid orders.
using System;
using System.IO;
using System.Net;
using Newtonsoft.Json.Linq;

namespace WasServer
{
    public partial class Server
    {
        private const string DefaultLanguage = "en-US";
        private JObject catalog;

        /// <summary>The catalogue of a language (en-US when the language is not shipped).</summary>
        private JObject Catalog(string lang, out string language)
        {
            if (catalog == null)
                catalog = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "catalog.json")));
            language = !string.IsNullOrEmpty(lang) && catalog[lang] != null ? lang : DefaultLanguage;
            return (JObject)catalog[language];
        }

        private JObject Product(JObject languageCatalog, string id)
        {
            foreach (JObject product in languageCatalog["products"])
            {
                if (string.Equals((string)product["id"], id, StringComparison.OrdinalIgnoreCase))
                    return product;
            }
            return null;
        }

        private static string PageUrl(Request request, string language, string page)
        {
            return string.IsNullOrEmpty(page) ? string.Empty : string.Format("{0}/store/{1}?lang={2}", request.BaseUrl, page, language);
        }

        /// <summary>The catalogue, with the URLs of its pictures, pages and installers.</summary>
        [Method("store.products")]
        private object Products(Request request)
        {
            string language;
            JObject source = Catalog(request["lang"], out language);
            JArray products = new JArray();
            foreach (JObject item in source["products"])
            {
                string id = (string)item["id"];
                JObject product = new JObject();
                product["id"] = id;
                product["pid"] = item["pid"];
                product["name"] = item["name"];
                product["description"] = item["description"];
                product["pictureUrl"] = ImageUrl(request, 64, 64, (string)item["picture"]);
                product["language"] = language;
                // The catalogue's log paths are under the local application data of this machine,
                // which is the product's: the helper's log for the product and its install log.
                product["logPaths"] = string.Join(";", Array.ConvertAll(((string)item["logPaths"]).Split(';'),
                    path => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), path)));
                product["sku"] = item["sku"];
                product["customized"] = item["customized"];
                product["mutexProducts"] = item["mutexProducts"] ?? new JArray();
                JObject links = new JObject();
                foreach (JProperty link in ((JObject)item["links"]).Properties())
                    links[link.Name] = PageUrl(request, language, (string)link.Value);
                product["links"] = links;
                product["version"] = item["version"];
                product["installerUrl"] = string.Format("{0}/installer/{1}", request.BaseUrl, id);
                JArray purchases = new JArray();
                foreach (JObject p in item["purchases"] ?? new JArray())
                {
                    purchases.Add(new JObject
                    {
                        { "id", p["id"] },
                        { "name", p["name"] },
                        { "description", p["description"] },
                        { "pictureUrl", ImageUrl(request, 48, 48, (string)p["picture"]) },
                        { "free", (bool?)p["free"] ?? false },
                        { "trialDisplay", (bool?)p["trialDisplay"] ?? false },
                        { "appSon", (int?)p["appSon"] ?? 0 },
                        { "showStopRenew", (bool?)p["showStopRenew"] ?? false },
                        { "stopRenewUrl", PageUrl(request, language, (string)p["stopRenew"]) },
                        { "mutexPurchases", p["mutexPurchases"] ?? new JArray() },
                        { "mutexProducts", p["mutexProducts"] ?? new JArray() }
                    });
                }
                product["purchases"] = purchases;
                JArray ads = new JArray();
                foreach (JObject ad in item["ads"] ?? new JArray())
                {
                    JArray pictures = new JArray();
                    foreach (JObject picture in ad["pictures"])
                        pictures.Add(new JObject { { "imageUrl", ImageUrl(request, 300, 60, (string)picture["image"]) }, { "imageHref", PageUrl(request, language, (string)picture["page"]) } });
                    ads.Add(new JObject { { "location", ad["location"] }, { "pictures", pictures } });
                }
                product["ads"] = ads;
                JArray recommends = new JArray();
                foreach (JObject recommend in item["recommends"] ?? new JArray())
                {
                    recommends.Add(new JObject
                    {
                        { "id", recommend["id"] },
                        { "location", recommend["location"] },
                        { "title", recommend["title"] },
                        { "url", PageUrl(request, language, (string)recommend["page"]) },
                        { "width", (int?)recommend["width"] ?? 0 },
                        { "height", (int?)recommend["height"] ?? 0 }
                    });
                }
                product["recommends"] = recommends;
                products.Add(product);
            }
            return new JObject { { "language", language }, { "products", products } };
        }

        /// <summary>The product's current version when it is newer than the installed one, else null.</summary>
        [Method("store.update")]
        private object Update(Request request)
        {
            string language;
            JObject product = Product(Catalog(null, out language), request.Required("id"));
            if (product == null)
                throw new WasError(404, "Unknown product: " + request["id"]);
            Version installed, current = new Version((string)product["version"]);
            if (Version.TryParse(request["version"] ?? string.Empty, out installed) && installed >= current)
                return null;
            return current.ToString();
        }

        /// <summary>The start-up or uninstall pop-up (kind start|uninstall) of an app, or null.</summary>
        [Method("operations.popup")]
        private object Popup(Request request)
        {
            string language;
            JObject product = Product(Catalog(request["lang"], out language), request.Required("app"));
            string kind = request.Required("kind");
            foreach (JObject popup in product != null ? product["popups"] ?? new JArray() : new JArray())
            {
                if ((string)popup["kind"] == kind)
                    return new JObject { { "id", popup["id"] }, { "title", popup["title"] }, { "url", PageUrl(request, language, (string)popup["page"]) } };
            }
            return null;
        }

        /// <summary>The bubbles to pop, in order.</summary>
        [Method("operations.bubbles")]
        private object Bubbles(Request request)
        {
            string language;
            JArray bubbles = new JArray();
            foreach (JObject bubble in Catalog(request["lang"], out language)["bubbles"])
            {
                bubbles.Add(new JObject
                {
                    { "id", bubble["id"] },
                    { "title", bubble["title"] },
                    { "url", PageUrl(request, language, (string)bubble["page"]) },
                    { "width", (int?)bubble["width"] ?? 0 },
                    { "height", (int?)bubble["height"] ?? 0 },
                    { "before", bubble["before"] },
                    { "duration", bubble["duration"] }
                });
            }
            return bubbles;
        }

        /// <summary>
        /// The member's licences: one for each paid order, by the licence kind of its purchase
        /// (Unlimit: no expiry; Period: days from the payment; Devices: a number of devices).
        /// </summary>
        [Method("member.licenses")]
        private object Licenses(Request request)
        {
            Account member = MemberOf(request);
            string language;
            JObject source = Catalog(null, out language);
            JArray licenses = new JArray();
            foreach (Order order in Load<OrdersState>(OrdersFile).Orders)
            {
                if (order.MemberId != member.Id || order.Paid == null)
                    continue;
                JObject product = Product(source, order.ProductId);
                JToken purchase = null;
                foreach (JObject p in product != null ? product["purchases"] : new JArray())
                {
                    if ((string)p["id"] == order.PurchaseId)
                        purchase = p;
                }
                if (purchase == null)
                    continue;
                JToken kind = purchase["license"];
                string type = (string)kind["type"];
                int days = (int?)kind["days"] ?? 0;
                int usable = type == "Period" ? days : (int?)kind["number"] ?? 0;
                int used = type == "Period" ? Math.Min(days, (int)(DateTime.UtcNow - order.Paid.Value).TotalDays) : 0;
                licenses.Add(new JObject
                {
                    { "productId", order.ProductId },
                    { "purchaseId", order.PurchaseId },
                    { "type", type },
                    { "typeName", kind["typeName"] ?? string.Empty },
                    { "expireDate", type == "Period" ? (JToken)order.Paid.Value.AddDays(days) : JValue.CreateNull() },
                    { "usableNumber", usable },
                    { "usedNumber", used },
                    { "usedDevices", new JArray() },
                    { "authDisplay", true }
                });
            }
            return licenses;
        }

        /// <summary>/store/&lt;page&gt;?lang=: a plain HTML page of the catalogue.</summary>
        [Page("store")]
        private PageReply StorePage(Request request)
        {
            string language;
            JToken page = Catalog(request["lang"], out language)["pages"][request.SubPath];
            if (page == null)
                return null;
            string title = WebUtility.HtmlEncode((string)page[0]);
            return PageReply.Html(string.Format("<html><head><title>{0}</title></head><body><h1>{0}</h1><p>{1}</p></body></html>", title, WebUtility.HtmlEncode((string)page[1])));
        }
    }
}
