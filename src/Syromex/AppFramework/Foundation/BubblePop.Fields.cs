using System.Collections.Generic;
using Syromex.AppFramework.Services;

namespace Syromex.AppFramework.Foundation
{
    partial class BubblePop
    {
        /// <summary>
        /// A List keeps insertion order and allows the same entry twice.
        /// </summary>
        private List<IBubblePop> bubblePops;
    }
}
