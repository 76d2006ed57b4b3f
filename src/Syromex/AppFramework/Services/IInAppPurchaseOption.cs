namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// 购买页选中的价格或版本选项
    /// </summary>
    public interface IInAppPurchaseOption
    {
    }
}
