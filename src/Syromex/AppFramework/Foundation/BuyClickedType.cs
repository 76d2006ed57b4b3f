/*
 * Public buy-or-renew choice, with the same names and values as the internal BuyClickedType.
 */
namespace Syromex.AppFramework.Foundation
{
    public enum BuyClickedType : int
    {
        BuyClickedType_Buy = 0,
        BuyClickedType_Renew = 1
    };
}
