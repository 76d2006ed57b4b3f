/*
 * Holds a read-only snapshot of one member license. The constructor reads the purchase info (id,
 * name, description, picture URL), the license type, the expiry and the usage counts once. The
 * properties return those stored values.
 */
using System;
using Syromex.AppFramework.Services;

namespace Syromex.AppFramework.Foundation
{
  /// <summary>
  /// Represents a license of member.
  /// </summary>
  public partial class WAFLicenseInfo
  {
    private string id;
    private string name;
    private string desc;
    private string pictureUrl;
    private DateTime expireDate;
    private int remainingDays;
    private int usableNumber;
    private int usedNumber;
    private int remainingNumber;

    /// <summary>
    /// Values are stored at construction, so later changes to the license object are not seen here.
    /// A null license or a null IAPInfo throws.
    /// </summary>
    internal WAFLicenseInfo(IInAppPurchaseLicense license)
    {
      this.id = license.IAPInfo.Id;
      this.name = license.IAPInfo.Name;
      this.desc = license.IAPInfo.Description;
      this.pictureUrl = license.IAPInfo.PictureUrl;
      this.licenseType = license.LicenseType;

      this.expireDate = license.ExpireDate;
      this.remainingDays = license.RemainingDays;

      this.usableNumber = license.UsableNumber;
      this.usedNumber = license.UsedNumber;
      this.remainingNumber = license.RemainingNumber;
    }

    public string Name
    {
      get { return this.name; }
    }

    private string Description
    {
      get { return this.desc; }
    }

    public string PictureUrl
    {
      get { return this.pictureUrl; }
    }

    public LicenseType LicenseType
    {
      get { return this.licenseType; }
    }

    public DateTime ExpireDate
    {
      get { return this.expireDate; }
    }

    public int RemainingDays
    {
      get { return this.remainingDays; }
    }

    public int UsableNumber
    {
      get { return this.usableNumber; }
    }

    public int UsedNumber
    {
      get { return this.usedNumber; }
    }

    public int RemainingNumber
    {
      get { return this.remainingNumber; }
    }
  }
}
