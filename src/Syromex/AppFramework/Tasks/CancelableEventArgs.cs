using System;

namespace Syromex.AppFramework.Tasks
{
    [Serializable]
    public class CancelableEventArgs : EventArgs, ICancelEventArgs
    {
        /// <summary>
        /// Handlers set this; it starts false, so no cancellation unless asked.
        /// </summary>
        public bool Cancel { get; set; }
    }
}
