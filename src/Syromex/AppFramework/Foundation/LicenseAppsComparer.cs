/*
 * Orders productions for a license list so the one with the given id comes first.
 */
using System;
using System.Collections.Generic;
using Syromex.AppFramework.Services;

namespace Syromex.AppFramework.Foundation
{
    internal class LicenseAppsComparer : IComparer<IProduction>
    {
        private String productId;
        public LicenseAppsComparer(String productId)
        {
            this.productId = productId;
        }
        public int Compare(IProduction x, IProduction y)
        {
            if (x.Id == y.Id)
            {
                return 0;
            }
            if (x.Id == productId)
            {
                return -1;
            }
            else if (y.Id == productId)
            {
                return 1;
            }
            // The rest sort newest install first: if x was installed later,
            // y.InstallDate.CompareTo(x.InstallDate) is negative and x comes first.
            return y.InstallDate.CompareTo(x.InstallDate);
        }
    }
}
