using Syromex.AppFramework.Services;

namespace Syromex.AppFramework.Foundation
{
    public partial class PurchaseForm
    {
        /// <summary>
        /// Production and order both default to null until this class assigns them.
        /// </summary>
        private IProduction production;
        private IBuyOrder buyOrder;
    }
}
