/*
 * Declares bindings that expose a native Objective-C framework to C#. Each Export attribute ties a
 * C# member to the selector string it sends, so the selector text, not the C# name, decides which
 * native method runs. WAFCoreListener is a model type: a subclassable NSObject whose methods the
 * native side can call back. Listener instances are registered and unregistered through WAFKit's
 * add and remove methods. WASAppFunctionAuthority exposes read-only values.
 */
using Foundation;
using ObjCRuntime;

namespace Syromex.AppFramework.Internal {
	[Internal]
	[Model]
	[BaseType (typeof (NSObject))]
	partial interface WAFCoreListener {
		/// <summary>
		/// Selector strings, including each trailing colon, must match the native declaration
		/// exactly. A mismatch is not caught when building and fails only at runtime, when the
		/// selector is sent.
		/// </summary>
		[Export ("memberDidLogin:")]
		void memberDidLogin (WASMember member);

		[Export ("memberDidLogout:")]
		void memberDidLogout (WASMember member);

		[Export ("memberDidSync:")]
		void memberDidSync (WASMember member);

		[Export ("buyClickedFuctionID:buyType:")]
		void buyClickedFuctionID (NSString strFunctionID, BuyClickedType type);

		[Export ("authsDidChange:")]
		void authsDidChange (NSNotification notification);

		[Export ("adsInfoDidChange:")]
		void adsInfoDidChange (NSNotification notification);
	}

	[Internal]
	[BaseType (typeof (NSObject))]
	partial interface WAFKit {
		[Export ("member")]
		WASMember member { get; }

		[Export ("addWAFCoreListener:")]
		void addWAFCoreListener (WAFCoreListener listener);

		/// <summary>
		/// The three authorityOfFunction overloads share one C# name but bind to distinct
		/// selectors, so the argument types at a call site choose which native method runs.
		/// </summary>
		[Export ("authorityOfFunction:withDevicesIds:")]
		WAFKitAuthority authorityOfFunction (NSString functionId, NSArray devicesIds);

		[Export ("authorityOfFunction:withDevicesId:")]
		WAFKitAuthority authorityOfFunction (NSString functionId, NSString devicesId);

		[Export ("authorityOfFunction:withDevicesIds:trialEnabled:")]
		WAFKitAuthority authorityOfFunction (NSString functionId, NSString devicesId, bool trailEnabled);

		[Export ("jumpBuyURLSelf:")]
		void jumpBuyURLSelf (bool isTrue);

		[Export ("queryAuthorityOfFunction:withDevicesId:")]
		WAFKitAuthority queryAuthorityOfFunction (NSString functionId, NSString devicesId);

		[Export ("queryAuthorityOfFunctionReturnFailedReason:withDevicesId:")]
		WAFKitAuthority queryAuthorityOfFunctionReturnFailedReason (NSString functionId, NSString devicesId);

		[Export ("removeWAFCoreListener:")]
		void removeWAFCoreListener (WAFCoreListener listener);

		[Export ("runModalMemberPassportWindow")]
		void runModalMemberPassportWindow ();

		[Export ("runModalPaymentWindow4Function:")]
		void runModalPaymentWindow4Function (NSString functionId);

		[Export ("runModalPaymentWindow4FunctionsArray:")]
		void runModalPaymentWindow4FunctionsArray (NSArray functionIds);

		[Export ("sendCoupon:forFunction:to:")]
		bool sendCoupon (NSString couponIdentify, NSString functionId, NSString email);

		[Export ("setCoupon:forFunction:")]
		void setCoupon (NSString couponIdentify, NSString functionId);

		[Export ("setLogFiles:")]
		void setLogFiles (NSArray logs);
	}
	
	[Internal]
	[BaseType (typeof (NSObject))]
	partial interface WASAppFunctionAuthority {
		[Export ("eLicenseType")]
		WAFLicenseType eLicenseType { get; }

		/// <summary>
		/// Getter-only, so the binding offers no way to set these values from C#.
		/// </summary>
		[Export ("usableDevices")]
		int usableDevices { get; }

		[Export ("remainingDevices")]
		int remainingDevices { get; }
	}
}
