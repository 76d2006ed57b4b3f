/*
 * Handles confirmation of purchase orders. ConfirmOrderOk first allows another process to take the
 * foreground. It then signals a named per-order event to wake a waiter and launches the product.
 * LaunchProduction runs the installed product named by pid; when pid is empty, it uses the PID of
 * the pending order, and if nothing runs it opens the order license form. WaitOrderOk starts a
 * WaitOrderTask only for orders not already in pendingOrders.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using Syromex.AppFramework.Common;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Foundation
{
    /// <summary>
    /// 订单管理器
    /// </summary>
    static partial class OrderManager
    {
        /// <summary>
        /// Snapshot of an order's ids, so LaunchProduction can find the product from just an order
        /// id.
        /// </summary>
        struct OrderInfo
        {
            public int OderId;
            public string PID;
            public string IAPId;
            public OrderInfo(IBuyOrder order)
            {
                this.OderId = order.OrderId;
                this.PID = order.ProductionId;
                this.IAPId = order.IAPId;
            }
        }
        /// <summary>
        /// Keyed by order id; WaitOrderOk refuses to start a second task for an id already in it.
        /// </summary>
        static Dictionary<int, OrderInfo> pendingOrders = new Dictionary<int, OrderInfo>();

        /// <summary>
        /// Formatted with the order id in invariant culture; for example, order 42 gives
        /// "WAF_ConfirmOrder(42)".
        /// </summary>
        const string confirmOneOrderEventName = "WAF_ConfirmOrder({0})";
        public static void ConfirmOrderOk(string pid, int orderId)
        {
            FormHelper.AllowSetForegroundWindow();
            SetOrderEvent(orderId);
            LaunchProduction(pid, orderId);
        }
        static void SetOrderEvent(int orderId)
        {
            bool isnew = false;
            using (var OKHandle = new EventWaitHandle(false, EventResetMode.AutoReset, string.Format(confirmOneOrderEventName, orderId.ToString(CultureInfo.InvariantCulture)), out isnew))
            {
                // Set only when the event already existed, that is, when another handle holds it
                // open; if this call created it, nobody is waiting, and it is closed again on
                // leaving the using block.
                if ( !isnew )
                    OKHandle.Set();
            }
        }

        internal static bool LaunchProduction(string pid, int orderId)
        {
            var launched = false;
            FormHelper.AllowSetForegroundWindow();
            // A given pid takes precedence; orderId is used only when pid is null or empty.
            if ( !string.IsNullOrEmpty(pid) )
            {
                var p = ServicesCenter.GetProduction(pid);
                if ( p != null && p.IsInstalled )
                {
                    p.Execute(IntPtr.Zero, ExecuteWait.None);
                    launched = true;
                }
            }
            else if ( pendingOrders.TryGetValue(orderId, out OrderInfo info))
            {
                var p = ServicesCenter.GetProduction(info.PID);
                if ( p != null && p.IsInstalled )
                {
                    p.Execute(IntPtr.Zero, ExecuteWait.None);
                    launched = true;
                }
            }
            // An uninstalled or unknown product, or an unknown order, shows the order license form
            // instead.
            if ( !launched )
                WAFServices.ShowOrderLicenseForm();

            return launched;
        }
        #region 超时检查
        public static IWaitOrderTask WaitOrderOk(IBuyOrder order, bool timimgCheck)
        {
            // Returns null when the order is already pending, so callers must handle null.
            if ( !pendingOrders.ContainsKey(order.OrderId) )
            {
                WaitOrderTask wot = new WaitOrderTask(order, timimgCheck);
                wot.Start();
                return wot;
            }
            return null;
        }
        #endregion

    }
}
