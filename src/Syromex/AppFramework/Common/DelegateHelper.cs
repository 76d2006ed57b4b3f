using System;

namespace Syromex.AppFramework.Common
{
    public static class DelegateHelper
    {
        /// <summary>
        /// Invokes each handler separately; a handler that throws (e.g. a disposed form) is logged
        /// and removed. Returns the remaining handlers, to be stored back by the caller.
        /// </summary>
        public static EventHandler Call(EventHandler handlers, object sender, EventArgs e)
        {
            if (handlers == null)
                return null;

            EventHandler result = handlers;
            foreach (EventHandler handler in handlers.GetInvocationList())
            {
                try
                {
                    handler(sender, e);
                }
                catch (Exception ex)
                {
                    Loger.Write("DelegateHelper.Call", ex);
                    result -= handler;
                }
            }
            return result;
        }
    }
}
