namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// A purchasable item of a product, possibly free or shown as a trial.
    /// </summary>
    public interface IInAppPurchase
    {
        string Id { get; }
        string Name { get; }
        string Description { get; }
        string PictureUrl { get; }
        bool IsFree { get; }
        bool TrialDisplay { get; }
        /// <summary>
        /// 1 when the item is itself an app
        /// </summary>
        int IsAppSon { get; }
        bool IsShowStopRenew { get; }
        string StopRenewUrl { get; }
        /// <summary>
        /// Ids of purchase items and products listed as mutually exclusive with this one.
        /// </summary>
        string[] MutexInAppPurchase { get; }
        string[] MutexProductions { get; }
        IProduction OwnerProduction { get; }
    }
}
