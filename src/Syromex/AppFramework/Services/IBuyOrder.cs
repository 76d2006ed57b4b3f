using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// An order made through a purchase form. It holds the user, item and link data needed to
    /// track, repurchase or check payment.
    /// </summary>
    public interface IBuyOrder
    {
        int OrderId { get; }
        string OrderNum { get; }
        string ProductionId { get; }
        string IAPId { get; }
        string CartUrl { get; }
        string RePurchaseUrl { get; }
        string OpenWebpage { get; }
        string TrackHost { get; }
        string Phone { get; }
        string BuyMail { get; }
        string UserName { get; }
        string UserEmail { get; }
        string UserType { get; }
        string UserPassword { get; }
        IOrderItem[] OrderItems { get; }
        /// <summary>
        /// 向服务器查询订单是否已支付，Success 表示已支付
        /// </summary>
        IAsyncTask Check(object userState);
    }

    /// <summary>
    /// One line of an order, naming the item and its license.
    /// </summary>
    public interface IOrderItem
    {
        string Id { get; }
        string Name { get; }
        string LicenseName { get; }
    }
}
