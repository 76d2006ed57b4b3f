/*
 * Bridges WAFCoreListener callbacks to the static handlers held in WAF. Login, logout and sync all
 * raise the same m_MemberStatus handler with EventArgs.Empty, and a buy click is turned into
 * FeatureShowingEventArgs and raised through m_FeatureShowing. Each raise is skipped when no
 * handler is attached.
 */
using System;
using Foundation;
using Syromex.AppFramework.Internal;

namespace Syromex.AppFramework.Foundation
{
    class MyWAFCoreListener : WAFCoreListener
    {
        public override void memberDidLogin(WASMember member)
        {
            // The member object is not forwarded, so subscribers must query the member status
            // themselves.
            if (WAF.m_MemberStatus != null)
            {
                WAF.m_MemberStatus(this, EventArgs.Empty);
            }
        }

        public override void memberDidLogout(WASMember member)
        {
            if (WAF.m_MemberStatus != null)
            {
                WAF.m_MemberStatus(this, EventArgs.Empty);
            }
        }

        public override void memberDidSync(WASMember member)
        {
            if (WAF.m_MemberStatus != null)
            {
                WAF.m_MemberStatus(this, EventArgs.Empty);
            }
        }

        public override void buyClickedFuctionID(NSString strFunctionID, Syromex.AppFramework.Internal.BuyClickedType type)
        {
            if (WAF.m_FeatureShowing != null)
            {
                Foundation.BuyClickedType bt = Foundation.BuyClickedType.BuyClickedType_Buy;
                // Maps by value: Renew becomes Renew, and any other value, including Buy, stays
                // Buy.
                if (type == Syromex.AppFramework.Internal.BuyClickedType.BuyClickedType_Renew) { bt = Foundation.BuyClickedType.BuyClickedType_Renew; }
                // The handle passed is IntPtr.Zero, the last flag is false, and the NSString id is
                // converted to a managed string.
                var args = new FeatureShowingEventArgs(IntPtr.Zero, strFunctionID.ToString(), bt, false);
                WAF.m_FeatureShowing(this, args);
            }
        }
    }
}
