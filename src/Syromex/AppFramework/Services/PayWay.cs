namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// 订单支付途径
    /// </summary>
    public enum PayWay
    {
        Direct,
        Cart,
        RePurchase
    }
}
