#pragma warning disable 1591

namespace Syromex.AppFramework.Foundation {
    
    
    /// <summary>
    ///   强类型资源类，用于查找本地化字符串等。
    /// </summary>
    internal sealed class Languages {
        
        /// <summary>
        ///   返回 INF_DownCompleted 的本地化字符串。
        /// </summary>
        internal static string INF_DownCompleted {
            get {
				return WUL.Localization.ML.GetText("INF_DownCompleted", "Download completed.However,the program is running.Please click OK to terminate the program and install the new version.Click Cancel to install it next time.");
            }
        }
        
        /// <summary>
        ///   返回 INF_SystemErrorInfo 的本地化字符串。
        /// </summary>
        internal static string INF_SystemErrorInfo {
            get {
				return WUL.Localization.ML.GetText("INF_SystemErrorInfo", "System unknown error occurred");
            }
        }
        
        /// <summary>
        ///   返回 INF_InternetFailed 的本地化字符串。
        /// </summary>
        internal static string INF_InternetFailed {
            get {
				return WUL.Localization.ML.GetText("INF_InternetFailed", "Internet connection failed, please check the connection and retry");
            }
        }
        
        /// <summary>
        ///   返回 INF_UnusualInfo 的本地化字符串。
        /// </summary>
        internal static string INF_UnusualInfo {
            get {
				return WUL.Localization.ML.GetText("INF_UnusualInfo", "The program is unusual,please try again");
            }
        }
        
        /// <summary>
        ///   返回 INF_Welcome 的本地化字符串。
        /// </summary>
        internal static string INF_Welcome {
            get {
				return WUL.Localization.ML.GetText("INF_Welcome", "Welcome");
            }
        }
        
        /// <summary>
        ///   返回 INF_Hi 的本地化字符串。
        /// </summary>
        internal static string INF_Hi {
            get {
				return WUL.Localization.ML.GetText("INF_Hi", "Hi");
            }
        }
        
        /// <summary>
        ///   返回 INF_Yes 的本地化字符串。
        /// </summary>
        internal static string INF_Yes {
            get {
				return WUL.Localization.ML.GetText("INF_Yes", "Yes");
            }
        }
        
        /// <summary>
        ///   返回 INF_No 的本地化字符串。
        /// </summary>
        internal static string INF_No {
            get {
				return WUL.Localization.ML.GetText("INF_No", "No");
            }
        }
        
        /// <summary>
        ///   返回 INF_Ok 的本地化字符串。
        /// </summary>
        internal static string INF_Ok {
            get {
				return WUL.Localization.ML.GetText("INF_OK", "OK");
            }
        }
        
        /// <summary>
        ///   返回 INF_Cancel 的本地化字符串。
        /// </summary>
        internal static string INF_Cancel {
            get {
				return WUL.Localization.ML.GetText("INF_Cancel", "Cancel");
            }
        }
        
        /// <summary>
        ///   返回 INF_ReTry 的本地化字符串。
        /// </summary>
        internal static string INF_ReTry {
            get {
				return WUL.Localization.ML.GetText("INF_ReTry", "ReTry");
            }
        }
        
        /// <summary>
        ///   返回 INF_Information 的本地化字符串。
        /// </summary>
        internal static string INF_Information {
            get {
				return WUL.Localization.ML.GetText("INF_Information", "Infomation");
            }
        }
        
        /// <summary>
        ///   返回 INF_Setting 的本地化字符串。
        /// </summary>
        internal static string INF_Setting {
            get {
				return WUL.Localization.ML.GetText("INF_Setting", "Setting");
            }
        }
        
        /// <summary>
        ///   返回 INF_Error 的本地化字符串。
        /// </summary>
        internal static string INF_Error {
            get {
				return WUL.Localization.ML.GetText("INF_Error", "Error");
            }
        }
        
        /// <summary>
        ///   返回 INF_Purchased 的本地化字符串。
        /// </summary>
        internal static string INF_Purchased {
            get {
				return WUL.Localization.ML.GetText("INF_Purchased", "Purchased");
            }
        }
        
        /// <summary>
        ///   返回 INF_Used 的本地化字符串。
        /// </summary>
        internal static string INF_Used {
            get {
				return WUL.Localization.ML.GetText("INF_Used", "Used");
            }
        }
        
        /// <summary>
        ///   返回 INF_Remaining 的本地化字符串。
        /// </summary>
        internal static string INF_Remaining {
            get {
				return WUL.Localization.ML.GetText("INF_Remaining", "Remaining"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_Unknown 的本地化字符串。
        /// </summary>
        internal static string INF_Unknown {
            get {
				return WUL.Localization.ML.GetText("INF_Unknown", "Unknown"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_Time 的本地化字符串。
        /// </summary>
        internal static string INF_Time {
            get {
				return WUL.Localization.ML.GetText("INF_Time", " times"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_Day 的本地化字符串。
        /// </summary>
        internal static string INF_Day {
            get {
				return WUL.Localization.ML.GetText("INF_Day", " days"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_Device 的本地化字符串。
        /// </summary>
        internal static string INF_Device {
            get {
				return WUL.Localization.ML.GetText("INF_Device", " devices"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_Computer 的本地化字符串。
        /// </summary>
        internal static string INF_Computer {
            get {
				return WUL.Localization.ML.GetText("INF_Computer", " computer"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_Month 的本地化字符串。
        /// </summary>
        internal static string INF_Month {
            get {
				return WUL.Localization.ML.GetText("INF_Month", " month"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_Quarter 的本地化字符串。
        /// </summary>
        internal static string INF_Quarter {
            get {
				return WUL.Localization.ML.GetText("INF_Quarter", " quarter"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_Week 的本地化字符串。
        /// </summary>
        internal static string INF_Week {
            get {
				return WUL.Localization.ML.GetText("INF_Week", " week"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_Year 的本地化字符串。
        /// </summary>
        internal static string INF_Year {
            get {
				return WUL.Localization.ML.GetText("INF_Year", " year"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_LifeTime 的本地化字符串。
        /// </summary>
        internal static string INF_LifeTime {
            get {
				return WUL.Localization.ML.GetText("INF_LifeTime", "Lifetime"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_ValidUntil 的本地化字符串。
        /// </summary>
        internal static string INF_ValidUntil {
            get {
				return WUL.Localization.ML.GetText("INF_ValidUntil", "Valid until"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_YouSave 的本地化字符串。
        /// </summary>
        internal static string INF_YouSave {
            get {
				return WUL.Localization.ML.GetText("INF_YouSave", "You save"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_Total 的本地化字符串。
        /// </summary>
        internal static string INF_Total {
            get {
				return WUL.Localization.ML.GetText("INF_Total", "Total"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_Close 的本地化字符串。
        /// </summary>
        internal static string INF_Close {
            get {
				return WUL.Localization.ML.GetText("INF_Close", "Close"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_ErrorCode 的本地化字符串。
        /// </summary>
        internal static string INF_ErrorCode {
            get {
				return WUL.Localization.ML.GetText("INF_ErrorCode", "Error code"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_Installing 的本地化字符串。
        /// </summary>
        internal static string INF_Installing {
            get {
				return WUL.Localization.ML.GetText("INF_Installing", "Installing"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_SystemException 的本地化字符串。
        /// </summary>
        internal static string INF_SystemException {
            get {
				return WUL.Localization.ML.GetText("INF_SystemException", "system exception"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_InstallationFailed 的本地化字符串。
        /// </summary>
        internal static string INF_InstallationFailed {
            get {
				return WUL.Localization.ML.GetText("INF_InstallationFailed", "Installation failed"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_ImageFilter 的本地化字符串。
        /// </summary>
        internal static string INF_ImageFilter {
            get {
				return WUL.Localization.ML.GetText("INF_ImageFilter", "All Image") + "(*.*)|*.jpg;*.jpeg;*.jpe;*.jfif;*.png;*.bmp;*.gif|JPEG(*.jpg;*.jpeg;*.jpe;*.jfif)|*.jpg;*.jpeg;*.jpe;*.jfif|PNG(*.png)|*.png;|GIF(*.gif)|*.gif";
            }
        }
        
        /// <summary>
        ///   返回 INF_EmailNull 的本地化字符串。
        /// </summary>
        internal static string INF_EmailNull {
            get {
				return WUL.Localization.ML.GetText("INF_EmailNull", "Please enter your email address"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_EmailValid 的本地化字符串。
        /// </summary>
        internal static string INF_EmailValid {
            get {
				return WUL.Localization.ML.GetText("INF_EmailValid", "Please enter a valid email address"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_EmailLength 的本地化字符串。
        /// </summary>
        internal static string INF_EmailLength {
            get {
				return WUL.Localization.ML.GetText("INF_EmailLength", "The email address you entered is too long, Please try again"); 
            }
        }
        
        /// <summary>
        ///   返回 LoginAuthorizationFailed 的本地化字符串。
        /// </summary>
        internal static string LoginAuthorizationFailed {
            get {
				return WUL.Localization.ML.GetText("LoginAuthorizationFailed", "Authorization failed, please retry."); 
            }
        }
        
        /// <summary>
        ///   返回 LoginRequiredPassword 的本地化字符串。
        /// </summary>
        internal static string LoginRequiredPassword {
            get {
				return WUL.Localization.ML.GetText("LoginRequiredPassword", "Please enter the password"); 
            }
        }
        
        /// <summary>
        ///   返回 RegPasswordLength 的本地化字符串。
        /// </summary>
        internal static string RegPasswordLength {
            get {
				return WUL.Localization.ML.GetText("RegPasswordLength", "The password cannot be less than 6, greater than 16"); 
            }
        }
        
        /// <summary>
        ///   返回 LoginPasswordLength 的本地化字符串。
        /// </summary>
        internal static string LoginPasswordLength {
            get {
				return WUL.Localization.ML.GetText("LoginPasswordLength", "The password cannot be less than 6"); 
            }
        }
        
        /// <summary>
        ///   返回 LoginEyeTooltipShow 的本地化字符串。
        /// </summary>
        internal static string LoginEyeTooltipShow {
            get {
				return WUL.Localization.ML.GetText("LoginEyeTooltipShow", "Show your password or registration code."); 
            }
        }
        
        /// <summary>
        ///   返回 LoginEyeTooltipHiden 的本地化字符串。
        /// </summary>
        internal static string LoginEyeTooltipHiden {
            get {
				return WUL.Localization.ML.GetText("LoginEyeTooltipHiden", "Hide your password or registration code."); 
            }
        }
        
        /// <summary>
        ///   返回 LoginPasswordError 的本地化字符串。
        /// </summary>
        internal static string LoginPasswordError {
            get {
				return WUL.Localization.ML.GetText("LoginPasswordError", "The password is wrong. Click here to contact support team."); 
            }
        }
        
        /// <summary>
        ///   返回 LoginRegCodeError 的本地化字符串。
        /// </summary>
        internal static string LoginRegCodeError {
            get {
				return WUL.Localization.ML.GetText("LoginRegCodeError", "Please try again in 30 minutes. If it still doesn't work, <a>click here to contact support team.</a>"); 
            }
        }
        
        /// <summary>
        ///   返回 RegisterPagePrivacyPolicy 的本地化字符串。
        /// </summary>
        internal static string RegisterPagePrivacyPolicy {
            get {
				return WUL.Localization.ML.GetText("RegisterPagePrivacyPolicy", "You must read and agree to use instructions and Privacy Policy"); 
            }
        }
        
        /// <summary>
        ///   返回 RegisterPagePasswordSimple 的本地化字符串。
        /// </summary>
        internal static string RegisterPagePasswordSimple {
            get {
				return WUL.Localization.ML.GetText("RegisterPagePasswordSimple", "The password is too simple"); 
            }
        }
        
        /// <summary>
        ///   返回 RegisterPagePasswordRepeat 的本地化字符串。
        /// </summary>
        internal static string RegisterPagePasswordRepeat {
            get {
				return WUL.Localization.ML.GetText("RegisterPagePasswordRepeat", "Repeat the password"); 
            }
        }
        
        /// <summary>
        ///   返回 RegisterPagePasswordMatch 的本地化字符串。
        /// </summary>
        internal static string RegisterPagePasswordMatch {
            get {
				return WUL.Localization.ML.GetText("RegisterPagePasswordMatch", "Confirm password and password do not match, please try again"); 
            }
        }
        
        /// <summary>
        ///   返回 RegisterPagePasswordExists 的本地化字符串。
        /// </summary>
        internal static string RegisterPagePasswordExists {
            get {
				return WUL.Localization.ML.GetText("RegisterPagePasswordExists", "Email already exists, Please <a>sign in</a>"); 
            }
        }
        
        /// <summary>
        ///   返回 RegisterPageEmailError 的本地化字符串。
        /// </summary>
        internal static string RegisterPageEmailError {
            get {
				return WUL.Localization.ML.GetText("RegisterPageEmailError", "Please enter the correct email address"); 
            }
        }
        
        /// <summary>
        ///   返回 FeedbackPageContentLess 的本地化字符串。
        /// </summary>
        internal static string FeedbackPageContentLess {
            get {
				return WUL.Localization.ML.GetText("RegisterPageContentLess", "The content cannot be less than 10"); 
            }
        }
        
        /// <summary>
        ///   返回 FeedbackPageContentNull 的本地化字符串。
        /// </summary>
        internal static string FeedbackPageContentNull {
            get {
				return WUL.Localization.ML.GetText("RegisterPageContentNull", "Please enter feedback content"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_NameNull 的本地化字符串。
        /// </summary>
        internal static string INF_NameNull {
            get {
				return WUL.Localization.ML.GetText("INF_NameNull", "Please enter the name"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_ProfileSuccess 的本地化字符串。
        /// </summary>
        internal static string INF_ProfileSuccess {
            get {
				return WUL.Localization.ML.GetText("INF_ProfileSuccess", "Profile modified successfully,thank you!"); 
            }
        }
        
        /// <summary>
        ///   返回 UserAccountPage_LoginActivate 的本地化字符串。
        /// </summary>
        internal static string UserAccountPage_LoginActivate {
            get {
				return WUL.Localization.ML.GetText("UserAccountPage_LoginActivate", "Click here to login and activate the program."); 
            }
        }
        
        /// <summary>
        ///   返回 License_Status 的本地化字符串。
        /// </summary>
        internal static string License_Status {
            get {
				return WUL.Localization.ML.GetText("License_Status", "License status:"); 
            }
        }
        
        /// <summary>
        ///   返回 LicenseType_Valid 的本地化字符串。
        /// </summary>
        internal static string LicenseType_Valid {
            get {
				return WUL.Localization.ML.GetText("LicenseType_Valid", "Valid"); 
            }
        }
        
        /// <summary>
        ///   返回 LicenseType_Invalid 的本地化字符串。
        /// </summary>
        internal static string LicenseType_Invalid {
            get {
				return WUL.Localization.ML.GetText("LicenseType_Invalid", "Invalid"); 
            }
        }
        
        /// <summary>
        ///   返回 LicenseType_Trial 的本地化字符串。
        /// </summary>
        internal static string LicenseType_Trial {
            get {
				return WUL.Localization.ML.GetText("LicenseType_Trial", "Trial"); 
            }
        }
        
        /// <summary>
        ///   返回 LicenseType_Number 的本地化字符串。
        /// </summary>
        internal static string LicenseType_Number {
            get {
				return WUL.Localization.ML.GetText("LicenseType_Number", "Times are up"); 
            }
        }
        
        /// <summary>
        ///   返回 LicenseType_Devices 的本地化字符串。
        /// </summary>
        internal static string LicenseType_Devices {
            get {
				return WUL.Localization.ML.GetText("LicenseType_Devices", "Devices are up"); 
            }
        }
        
        /// <summary>
        ///   返回 LicenseType_Period 的本地化字符串。
        /// </summary>
        internal static string LicenseType_Period {
            get {
				return WUL.Localization.ML.GetText("LicenseType_Period", "Expired"); 
            }
        }
        
        /// <summary>
        ///   返回 License_HasIntroduce 的本地化字符串。
        /// </summary>
        internal static string License_HasIntroduce {
            get {
				return WUL.Localization.ML.GetText("License_HasIntroduce", "Purchased function"); 
            }
        }
        
        /// <summary>
        ///   返回 License_RecommendIntroduce 的本地化字符串。
        /// </summary>
        internal static string License_RecommendIntroduce {
            get {
				return WUL.Localization.ML.GetText("License_RecommendIntroduce", "You may need to"); 
            }
        }
        
        /// <summary>
        ///   返回 License_LicenseStatus 的本地化字符串。
        /// </summary>
        internal static string License_LicenseStatus {
            get {
				return WUL.Localization.ML.GetText("License_LicenseStatus", "your license status"); 
            }
        }
        
        /// <summary>
        ///   返回 License_NoLicenseToBuy 的本地化字符串。
        /// </summary>
        internal static string License_NoLicenseToBuy {
            get {
				return WUL.Localization.ML.GetText("License_NoLicenseToBuy", "please click on Buy Now to enjoy the paid functions."); 
            }
        }
        
        /// <summary>
        ///   返回 Progress_Downloading 的本地化字符串。
        /// </summary>
        internal static string Progress_Downloading {
            get {
				return WUL.Localization.ML.GetText("Progress_Downloading", "Download, please wait..."); 
            }
        }
        
        /// <summary>
        ///   返回 Progress_Installing 的本地化字符串。
        /// </summary>
        internal static string Progress_Installing {
            get {
				return WUL.Localization.ML.GetText("Progress_Installing", "Installing, please wait..."); 
            }
        }
        
        /// <summary>
        ///   返回 Progress_Finished 的本地化字符串。
        /// </summary>
        internal static string Progress_Finished {
            get {
				return WUL.Localization.ML.GetText("Progress_Finished", "finished"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_INSTALL 的本地化字符串。
        /// </summary>
        internal static string INF_INSTALL {
            get {
				return WUL.Localization.ML.GetText("INF_INSTALL", "Install"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_Open 的本地化字符串。
        /// </summary>
        internal static string INF_Open {
            get {
				return WUL.Localization.ML.GetText("INF_Open", "Run"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_EDITPROFILE 的本地化字符串。
        /// </summary>
        internal static string INF_EDITPROFILE {
            get {
				return WUL.Localization.ML.GetText("INF_EDITPROFILE", "Edit Profile"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_MYACCOUNT 的本地化字符串。
        /// </summary>
        internal static string INF_MYACCOUNT {
            get {
				return WUL.Localization.ML.GetText("INF_MYACCOUNT", "My Account"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_CHANGEPASSWORD 的本地化字符串。
        /// </summary>
        internal static string INF_CHANGEPASSWORD {
            get {
				return WUL.Localization.ML.GetText("INF_CHANGEPASSWORD", "Change Password"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_SIGNIN 的本地化字符串。
        /// </summary>
        internal static string INF_SIGNIN {
            get {
				return WUL.Localization.ML.GetText("INF_SIGNIN", "Sign in"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_SIGNOUT 的本地化字符串。
        /// </summary>
        internal static string INF_SIGNOUT {
            get {
				return WUL.Localization.ML.GetText("INF_SIGNOUT", "Sign out"); 
            }
        }

		/// <summary>
		///   返回 INF_BUY 的本地化字符串。
		/// </summary>
		internal static string INF_BUY {
			get {
				return WUL.Localization.ML.GetText("INF_BUY", "Buy");
			}
		}
       
        /// <summary>
        ///   返回 INF_LearnMore 的本地化字符串。
        /// </summary>
        internal static string INF_LearnMore {
            get {
				return WUL.Localization.ML.GetText("INF_LearnMore", "Learn More"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_Renew 的本地化字符串。
        /// </summary>
        internal static string INF_Renew {
            get {
				return WUL.Localization.ML.GetText("INF_Renew", "Renew");
            }
        }

        /// <summary>
        ///   返回 INF_Blacklist 的本地化字符串。
        /// </summary>
        internal static string INF_Blacklist {
            get {
				return WUL.Localization.ML.GetText("INF_Blacklist", "Your account abnormal,unable to complete the purchase,we will provide you exit the current account,and jump to the cart.Please use after the purchase is complete the new account and password.");
            }
        }

        /// <summary>
        ///   返回 UpdateForm_Notify 的本地化字符串。
        /// </summary>
        internal static string UpdateForm_Notify {
            get {
				return WUL.Localization.ML.GetText("UpdateForm_Notify", "A new version is available for {0}");
            }
        }
        
        /// <summary>
        ///   返回 UpdateForm_PackInfo 的本地化字符串。
        /// </summary>
        internal static string UpdateForm_PackInfo {
            get {
				return WUL.Localization.ML.GetText("UpdateForm_PackInfo", "Version:{0}  |  Size:{1}  |  Release Date:{2}");
            }
        }
        
        /// <summary>
        ///   返回 PurchasePage_BuyPersons 的本地化字符串。
        /// </summary>
        internal static string PurchasePage_BuyPersons {
            get {
				return WUL.Localization.ML.GetText("PurchasePage_BuyPersons", "{0} purchased"); 
            }
        }
        
        /// <summary>
        ///   返回 PurchaseHintForm_lbVersionIntroduce_Trail 的本地化字符串。
        /// </summary>
        internal static string PurchaseHintForm_lbVersionIntroduce_Trail {
            get {
				return WUL.Localization.ML.GetText("PurchaseHintForm_lbVersionIntroduce_Trail", "You can only use partial features.To get the full version, please order it in the network connection state.");
            }
        }
        
        /// <summary>
        ///   返回 PurchaseHintForm_LoadError 的本地化字符串。
        /// </summary>
        internal static string PurchaseHintForm_LoadError {
            get {
				return WUL.Localization.ML.GetText("PurchaseHintForm_LoadError", "Sorry … Loading Failed.");
            }
        }
        
        /// <summary>
        ///   返回 PurchaseResultPage_Function 的本地化字符串。
        /// </summary>
        internal static string PurchaseResultPage_Function {
            get {
				return WUL.Localization.ML.GetText("PurchaseResultPage_Function", "Function"); 
            }
        }
        
        /// <summary>
        ///   返回 PurchaseResultPage_License 的本地化字符串。
        /// </summary>
        internal static string PurchaseResultPage_License {
            get {
				return WUL.Localization.ML.GetText("PurchaseResultPage_License", "License"); 
            }
        }
        
        /// <summary>
        ///   返回 PurchaseResultPage_Question 的本地化字符串。
        /// </summary>
        internal static string PurchaseResultPage_Question {
            get {
				return WUL.Localization.ML.GetText("PurchaseResultPage_Question", "The current order will be cancelled if you close the window. Are you sure you want to cancel this order?"); 
            }
        }
        
        /// <summary>
        ///   返回 PurchaseForm_Title 的本地化字符串。
        /// </summary>
        internal static string PurchaseForm_Title {
            get {
				return WUL.Localization.ML.GetText("PurchaseForm_Title", "You are buying {0}"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_Facebook 的本地化字符串。
        /// </summary>
        internal static string INF_Facebook {
            get {
				return WUL.Localization.ML.GetText("INF_Facebook", "Facebook Account"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_Twitter 的本地化字符串。
        /// </summary>
        internal static string INF_Twitter {
            get {
				return WUL.Localization.ML.GetText("INF_Twitter", "Twitter Account"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_Google 的本地化字符串。
        /// </summary>
        internal static string INF_Google {
            get {
				return WUL.Localization.ML.GetText("INF_Google", "Google Account"); 
            }
        }
        
        /// <summary>
        ///   返回 PurchaseResultPage_ThirdPartyLoginTip 的本地化字符串。
        /// </summary>
        internal static string PurchaseResultPage_ThirdPartyLoginTip {
            get {
				return WUL.Localization.ML.GetText("PurchaseResultPage_ThirdPartyLoginTip", "If you have registered the software with a third party account (YouTube, Facebook, Twitter), you can activate the feature using the account information from the purchase account."); 
            }
        }
        
        /// <summary>
        ///   返回 AppItemControl_WhatNew 的本地化字符串。
        /// </summary>
        internal static string AppItemControl_WhatNew {
            get {
				return WUL.Localization.ML.GetText("AppItemControl_WhatNew", "What's new?"); 
            }
        }

        /// <summary>
        ///   返回 AppItemControl_ViewDetail 的本地化字符串。
        /// </summary>
        internal static string AppItemControl_ViewDetail {
            get {
				return WUL.Localization.ML.GetText("AppItemControl_ViewDetail", "View Details"); 
            }
        }
        
        /// <summary>
        ///   返回 AppItemControl_NewVersion 的本地化字符串。
        /// </summary>
        internal static string AppItemControl_NewVersion {
            get {
				return WUL.Localization.ML.GetText("AppItemControl_NewVersion", "A new version is available. ({0})"); 
            }
        }
        
        /// <summary>
        ///   返回 AppSeparatorControl_Installed 的本地化字符串。
        /// </summary>
        internal static string AppSeparatorControl_Installed {
            get {
				return WUL.Localization.ML.GetText("AppSeparatorControl_Installed", "Installed Applications"); 
            }
        }
        
        /// <summary>
        ///   返回 AppSeparatorControl_NewApps 的本地化字符串。
        /// </summary>
        internal static string AppSeparatorControl_NewApps {
            get {
				return WUL.Localization.ML.GetText("AppSeparatorControl_NewApps", "New Applications"); 
            }
        }
        
        /// <summary>
        ///   返回 UpdateForm_Md5error 的本地化字符串。
        /// </summary>
        internal static string UpdateForm_Md5error {
            get {
				return WUL.Localization.ML.GetText("UpdateForm_Md5error", "Update file MD5 checksum error"); 
            }
        }
        
        /// <summary>
        ///   返回 LogoutConfirm 的本地化字符串。
        /// </summary>
        internal static string LogoutConfirm {
            get {
				return WUL.Localization.ML.GetText("LogoutConfirm", "When you log out of the app(s) they will revert back to the trial version until you login again.Login to re-activate your software. Do you wish to quit?"); 
            }
        }
        
        /// <summary>
        ///   返回 INF_UNINSTALL 的本地化字符串。
        /// </summary>
        internal static string INF_UNINSTALL {
            get {
                return WUL.Localization.ML.GetText("INF_UNINSTALL", "Uninstall {0}");
            }
        }

        /// <summary>
        ///   返回 INF_LogSetting 的本地化字符串。
        /// </summary>
        internal static string INF_LogSetting {
			get {
                return WUL.Localization.ML.GetText("INF_LogSetting", "log in setting");
			}
		}

        /// <summary>
        ///   返回 INF_NetworkSetting 的本地化字符串。
        /// </summary>
        internal static string INF_NetworkSetting {
			get {
                return WUL.Localization.ML.GetText("INF_NetworkSetting", "network setting");
			}
		}

        /// <summary>
        ///   返回 INF_Type 的本地化字符串。
        /// </summary>
        internal static string INF_Type {
			get {
                return WUL.Localization.ML.GetText("INF_Type", "type");
			}
		}

        /// <summary>
        ///   返回 INF_Address 的本地化字符串。
        /// </summary>
        internal static string INF_Address {
			get {
                return WUL.Localization.ML.GetText("INF_Address", "address");
			}
		}

        /// <summary>
        ///   返回 INF_Port 的本地化字符串。
        /// </summary>
        internal static string INF_Port {
			get {
                return WUL.Localization.ML.GetText("INF_Port", "port");
			}
		}

        /// <summary>
        ///   返回 INF_Username 的本地化字符串。
        /// </summary>
        internal static string INF_Username {
			get {
                return WUL.Localization.ML.GetText("INF_Username", "User name");
			}
		}

        /// <summary>
        ///   返回 INF_Password 的本地化字符串。
        /// </summary>
        internal static string INF_Password {
			get {
                return WUL.Localization.ML.GetText("INF_Password", "password");
			}
		}

        /// <summary>
        ///   返回 INF_Domain 的本地化字符串。
        /// </summary>
        internal static string INF_Domain {
			get {
                return WUL.Localization.ML.GetText("INF_Domain", "domain");
			}
		}

        /// <summary>
        ///   返回 INF_Test 的本地化字符串。
        /// </summary>
        internal static string INF_Test {
			get {
                return WUL.Localization.ML.GetText("INF_Test", "test");
			}
		}

        /// <summary>
        ///   返回 INF_logInServer 的本地化字符串。
        /// </summary>
        internal static string INF_logInServer {
			get {
                return WUL.Localization.ML.GetText("INF_logInServer", "Server");
			}
		}

        /// <summary>
        ///   返回 INF_Confirm 的本地化字符串。
        /// </summary>
        internal static string INF_Confirm {
			get {
                return WUL.Localization.ML.GetText("INF_Confirm", "confirm");
			}
		}

        /// <summary>
        ///   返回 INF_NoProxy 的本地化字符串。
        /// </summary>
        internal static string INF_NoProxy {
			get {
                return WUL.Localization.ML.GetText("INF_NoProxy", "don't use proxy");
			}
		}

        /// <summary>
        ///   返回 INF_HttpProxy 的本地化字符串。
        /// </summary>
        internal static string INF_HttpProxy {
			get {
                return WUL.Localization.ML.GetText("INF_HttpProxy", "HTTP proxy");
			}
		}

        /// <summary>
        ///   返回 INF_NoAdvancedOption 的本地化字符串。
        /// </summary>
        internal static string INF_NoAdvancedOption {
			get {
                return WUL.Localization.ML.GetText("INF_NoAdvancedOption", "don't use advanced option");
			}
		}

        /// <summary>
        ///   返回 INF_HttpType 的本地化字符串。
        /// </summary>
        internal static string INF_HttpType {
			get {
                return WUL.Localization.ML.GetText("INF_HttpType", "HTTP type");
			}
		}

        /// <summary>
        ///   返回 INF_PorxyAddressNotEmpty 的本地化字符串。
        /// </summary>
        internal static string INF_PorxyAddressNotEmpty {
			get {
                return WUL.Localization.ML.GetText("INF_PorxyAddressNotEmpty", "Proxy address can't be empty");
			}
		}

        /// <summary>
        ///   返回 INF_PorxyPortNotEmpty 的本地化字符串。
        /// </summary>
        internal static string INF_PorxyPortNotEmpty {
			get {
                return WUL.Localization.ML.GetText("INF_PorxyPortNotEmpty", "Proxy port can't be empty");
			}
		}

        /// <summary>
        ///   返回 INF_AddressNotValid 的本地化字符串。
        /// </summary>
        internal static string INF_AddressNotValid {
			get {
                return WUL.Localization.ML.GetText("INF_AddressNotValid", "Proxy address is not valid");
			}
		}

        /// <summary>
        ///   返回 INF_PortNotValid 的本地化字符串。
        /// </summary>
        internal static string INF_PortNotValid {
			get {
                return WUL.Localization.ML.GetText("INF_PortNotValid", "Proxy port is not valid");
			}
		}

        /// <summary>
        ///   返回 INF_ServerAddrNotEmpty 的本地化字符串。
        /// </summary>
        internal static string INF_ServerAddrNotEmpty {
			get {
                return WUL.Localization.ML.GetText("INF_ServerAddrNotEmpty", "Server address can't be empty");
			}
		}

        /// <summary>
        ///   返回 INF_ServerPortNotEmpty 的本地化字符串。
        /// </summary>
        internal static string INF_ServerPortNotEmpty {
			get {
                return WUL.Localization.ML.GetText("INF_ServerPortNotEmpty", "Server port can't be empty");
			}
		}

        /// <summary>
        ///   返回 INF_ServerAddrNotValid 的本地化字符串。
        /// </summary>
        internal static string INF_ServerAddrNotValid {
			get {
                return WUL.Localization.ML.GetText("INF_ServerAddrNotValid", "server address is not valid");
			}
		}

        /// <summary>
        ///   返回 INF_ServerPortInvalid 的本地化字符串。
        /// </summary>
        internal static string INF_ServerPortInvalid {
			get {
                return WUL.Localization.ML.GetText("INF_ServerPortInvalid", "server port is invalid");
			}
		}

        /// <summary>
        ///   返回 INF_ConnSuccesse 的本地化字符串。
        /// </summary>
        internal static string INF_ConnSuccesse {
			get {
                return WUL.Localization.ML.GetText("INF_ConnSuccesse", "connection successful");
			}
		}

        /// <summary>
        ///   返回 INF_ConnFailed 的本地化字符串。
        /// </summary>
        internal static string INF_ConnFailed {
			get {
                return WUL.Localization.ML.GetText("INF_ConnFailed", "connection failed");
			}
		}

        /// <summary>
        ///   返回 INF_UseBrowserToSet 的本地化字符串。
        /// </summary>
        internal static string INF_UseBrowserToSet {
			get {
                return WUL.Localization.ML.GetText("INF_UseBrowserToSet", "use browser to set");
			}
		}

        /// <summary>
        ///   返回 INF_FUpdateFail 的本地化字符串。
        /// </summary>
        internal static string INF_FUpdateFail {
			get {
                return WUL.Localization.ML.GetText("INF_FUpdateFail", "Sorry, update failed.");
			}
		}

        /// <summary>
        ///   返回 INF_ForcedUpdateTitle 的本地化字符串。
        /// </summary>
        internal static string INF_ForcedUpdateTitle {
			get {
                return WUL.Localization.ML.GetText("INF_ForcedUpdateTitle", "Upgrade");
			}
		}

        /// <summary>
        ///   返回 INF_FUpdateFailInfo 的本地化字符串。
        /// </summary>
        internal static string INF_FUpdateFailInfo {
			get {
                return WUL.Localization.ML.GetText("INF_FUpdateFailInfo", "Update abnormal, please view the official website download using the latest version, <a>click jump.</a>");
			}
		}
    }
}

#pragma warning restore 1591
