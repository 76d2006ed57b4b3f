/*
 * Shows a queue of pop-up bubbles one at a time, each on its own timer. Init copies the bubble pop
 * collection into a list. It then arms a one-shot System.Threading.Timer for the first item's
 * Before delay, given in seconds. When the timer fires on a pool thread, the head item's fields
 * are sent to the main dispatcher, which opens an ActivityHintForm. Closing that form drops the
 * head and arms the timer again for the next item. StopSystemPop sets a flag that makes later
 * ticks do nothing.
 */
using System;
using System.Collections.Generic;

using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using WUL.Ctrls;
using Syromex.AppFramework.Services;

namespace Syromex.AppFramework.Foundation
{
    /// <summary>
    /// 通知栏气泡弹出
    /// </summary>
    partial class BubblePop
    {
        #region Private Methods
        /// <summary>
        /// Created eagerly, so BeginBubble and Instance share this one object.
        /// </summary>
        static BubblePop instance = new BubblePop();

        /// <summary>
        /// 开始气泡弹窗
        /// </summary>
        public static void BeginBubble()
        {
            instance.Init();
        }

        public static BubblePop Instance
        {
            get
            {
                return instance;
            }
        }

        delegate void ShowBubbleDialogProc(string url, string title, int id, int width, int height, int duration);
        #endregion

        #region Ivars
        ///<summary>
        /// 气泡
        ///</summary>
        System.Threading.Timer popTimer = null;
        /// <summary>
        /// Set by StopSystemPop and never cleared; once true, a pending tick shows nothing and the
        /// queue stops advancing.
        /// </summary>
        bool bForbidden = false;
        #endregion
                

        public void Init()
        {
            try
            {
                IBubblePopCollection coll = ServicesCenter.GetBubblePops(true);
                // A null or empty collection leaves no timer, so no bubble is ever shown.
                if ( coll == null || coll.Count <= 0)
                {
                    return;
                }
                bubblePops = new List<IBubblePop>();
                foreach (IBubblePop item in coll)
                {
                    bubblePops.Add(item);
                }
                // The timer is created stopped (both periods Infinite); Change below starts it
                // once and never makes it periodic.
                popTimer = new System.Threading.Timer(timer_PopUp, null, Timeout.Infinite, Timeout.Infinite);

                ProductionManagerImp pm = ServicesCenter.ProductionManager;
                if (pm != null && ExecutableInfo.runingAppCount > 0)
                {
                    // When a production manager exists and apps are running, 5 seconds are added;
                    // for example, Before = 3 gives 5000 + 3000 = 8000 ms.
                    popTimer.Change(5000 + bubblePops[0].Before * 1000, Timeout.Infinite);
                }
                else
                {
                    popTimer.Change(bubblePops[0].Before * 1000, Timeout.Infinite);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
        }

        public void StopSystemPop()
        {
            bForbidden = true;
        }

        private void timer_PopUp(object sender)
        {
            if (bubblePops.Count <= 0)
            {
                return;
            }

            if (bForbidden)
            {
                return;
            }
            IBubblePop pop = bubblePops[0];//首个弹窗

            // The timer runs off the UI thread, so the form must be created through the main
            // dispatcher.
            Program.MainDispatcher.Invoke(WUL.Threading.DispatcherPriority.Normal,
                                    (ShowBubbleDialogProc)ShowSystemPopUpWorker, pop.URL, pop.TITLE, pop.ID, pop.Width, pop.Height, pop.Duration);
        }


        private void ShowSystemPopUpWorker(string url, string title, int id, int width, int height, int duration)
        {

            var frm = new ActivityHintForm(duration * 1000, id, title);
            // A zero or negative size in either dimension keeps the form's own size.
            if (width > 0 && height > 0)
            {
                frm.Width = width;
                frm.Height = height;
            }
            frm.FormClosed += new FormClosedEventHandler(frm_FormClosed);
            frm.Navigate(url);
        }

        void frm_FormClosed(object sender, FormClosedEventArgs e)
        {
           
            if (bubblePops.Count > 0)
            {
                bubblePops.RemoveAt(0);
            }

            if (bubblePops.Count <= 0)
            {
                return;
            }
            // Each later bubble waits only its own Before delay after the previous one closes,
            // with no 5-second extra.
            popTimer.Change(bubblePops[0].Before * 1000, Timeout.Infinite);
        }
    }
}
