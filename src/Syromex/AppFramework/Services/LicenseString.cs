using System;
using Syromex.AppFramework.Foundation;

namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// One-line description of a licence for the licence lists: validity, and for counted
    /// licences the purchased, used and remaining numbers with their unit.
    /// </summary>
    public class LicenseString
    {
        private readonly IInAppPurchaseLicense license;

        public LicenseString(IInAppPurchaseLicense license)
        {
            this.license = license;
        }

        public override string ToString()
        {
            if (license == null)
            {
                return string.Empty;
            }
            string text;
            if (license.LicenseType == ServicesConfiguration.NonConsumable)
            {
                text = ExpireDate;
            }
            else if (license.LicenseType != ServicesConfiguration.Limitless_Days)
            {
                text = string.Format("{0} | {1} | {2} | {3}", ExpireDate, Count(Languages.INF_Purchased, license.UsableNumber),
                    Count(Languages.INF_Used, license.UsedNumber), Count(Languages.INF_Remaining, license.RemainingNumber));
            }
            else if (license.ExpireDate != DateTime.MinValue && license.ExpireDate != DateTime.MaxValue)
            {
                text = ExpireDate;
            }
            else
            {
                text = string.Format("{0} {1}", Count(Languages.INF_Remaining, license.RemainingDays), ExpireDate);
            }
            if (!string.IsNullOrEmpty(license.LicenseTypeName))
            {
                text = license.LicenseTypeName + "  " + text;
            }
            return text;
        }

        /// <summary>
        /// Lifetime for a non-consumable or an expiry within a day of DateTime.MaxValue.
        /// </summary>
        private string ExpireDate
        {
            get
            {
                string date = license.ExpireDate.ToShortDateString();
                if (license.LicenseType == ServicesConfiguration.NonConsumable || (DateTime.MaxValue - license.ExpireDate).Days < 1)
                {
                    date = Languages.INF_LifeTime;
                }
                return string.Format("{0}: {1}", Languages.INF_ValidUntil, date);
            }
        }

        private string Count(string caption, int number)
        {
            return string.Format("{0}: {1} {2}", caption, number, UnitConvert.LicenseUnitToString(Unit));
        }

        /// <summary>
        /// Days, devices, or times for everything else, as LicenseListItem words it.
        /// </summary>
        private LicenseUnit Unit
        {
            get
            {
                switch (license.LicenseType)
                {
                    case LicenseType.Period:
                        return LicenseUnit.Day;
                    case LicenseType.Devices:
                        return LicenseUnit.Device;
                    default:
                        return LicenseUnit.Time;
                }
            }
        }
    }
}
