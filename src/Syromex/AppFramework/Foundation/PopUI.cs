/*
 * Enumerates purchase form pages and ad locations, and declares the wait-order task: an async task
 * whose timing check can be stopped.
 */
using System;

namespace Syromex.AppFramework.Foundation
{
    public enum PurchaseFormPage
    {
        FeaturePage,
        Uninstall,
        Activity,
        Recommend,
    }

    /// <summary>
    /// 窗口广告标
    /// </summary>
    public enum AdLocation
    {
        Top,    
        Left,
        Bottom,
        Right,
    }

    internal interface IWaitOrderTask : Syromex.AppFramework.Tasks.IAsyncTask
    {
        void StopTimingCheck();
    }
}
