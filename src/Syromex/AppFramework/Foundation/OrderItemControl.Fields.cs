using Syromex.AppFramework.Services;

namespace Syromex.AppFramework.Foundation
{
    public partial class OrderItemControl
    {
        /// <summary>
        /// Both references stay null until assigned, so code reading them must allow that.
        /// </summary>
        private IOrderItem orderItem;
        private IProduction production;
    }
}
