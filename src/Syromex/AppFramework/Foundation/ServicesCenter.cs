/*
 * Static facade over the member and production services. Its static constructor subscribes to the
 * current member's status, info and license events and to the production collection's added and
 * removed events, and re-raises each one through a matching public delegate field. It tracks the
 * current production by id, and a change of that id can switch the active language, which reloads
 * language resources on open forms and then raises LanguageChanged. It also keeps a per-production
 * flag map for holding back a handling alert, and passes pop-up lookups through to the
 * UserOperationsManager singleton.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Syromex.AppFramework.Tasks;
using Syromex.AppFramework.Services;
using Syromex.AppFramework.Common;
namespace Syromex.AppFramework.Foundation
{
    /// <summary>
    /// 管理服务中心客户端的 API 接口
    /// </summary>
    static partial class ServicesCenter
    {
        const int IDI_APPLICATION = 32512;
        const string DelphiMainIcon = "MAINICON";
        public const string WAFAppId = "com.syromex.waf";
        static ServicesCenter()
        {
            // Created here, before any subscription, so both IsHandleFeatureShowing overloads can
            // index it without a null check.
            handleFeatureShowing = new Dictionary<string, bool>();
            MemberServices.CurrentMember.StatusChanged += OnStatusChanged;
            MemberServices.CurrentMember.InfoChanged += OnInfoChanged;
            MemberServices.CurrentMember.LicenseChanged += OnLicenseChanged;
            //
            ProductionManager.Productions.ProductionAdded += OnProductionAdded;
            ProductionManager.Productions.ProductionRemoved += OnProductionRemoved;
        }
        #region Helper

        /// <summary>
        /// Reading frm.Handle forces the form's window to be created even when the form is never
        /// shown. The form is shown only when the current member has no id; otherwise the
        /// auto-login runs with the form hidden. The returned task is whatever the form's AutoLogin
        /// returns.
        /// </summary>
        public static IAsyncTask AutoLogin(IntPtr hwnd, object userState)
        {
            var owner = new Win32Window(hwnd);
            LoginForm frm = new LoginForm(LoginFormPage.Login, CurrenProductionId, owner, false);
            IntPtr hwndLoginForm = frm.Handle;
            if (string.IsNullOrEmpty(CurrentMember.Id))
            {
                frm.Show(owner);
            }
            return frm.AutoLogin(owner);
        }
        public static IProduction GetProduction(string pid)
        {
            return ProductionManager.GetProduction(ProductionCategory.Ws, pid);
        }
        /// <summary>
        /// 标识是否显示处理功能（用以处理特殊情况：如再看一次,购买对话窗口关闭后，才显示处理功能alert）
        /// </summary>
        /// <param name="productionId">产品id</param>
        /// <param name="ishandle">是否在显示处理功能</param>
        static Dictionary<string, bool> handleFeatureShowing;
        /// <summary>
        /// Stores the flag for a product, overwriting any earlier value for the same id; a null or
        /// empty id is ignored.
        /// </summary>
        public static void IsHandleFeatureShowing(string productionId, bool ishandle)
        {
            if (string.IsNullOrEmpty(productionId))
            {
                return;
            }
            if (handleFeatureShowing.ContainsKey(productionId))
            {
                handleFeatureShowing[productionId] = ishandle;
            }
            else
            {
                handleFeatureShowing.Add(productionId, ishandle);
            }
        }
        /// <summary>
        /// True only when a flag was stored for this id and that flag is true; empty or unknown ids
        /// read as false.
        /// </summary>
        public static bool IsHandleFeatureShowing(string productionId)
        {
            return !string.IsNullOrEmpty(productionId) && handleFeatureShowing.ContainsKey(productionId)
                && handleFeatureShowing[productionId] == true;
        }

        public static IPopUp GetUnInstallPopUp(bool create, string appid)
        {
            // May return null, which UnInstallProduction treats as meaning no pop-up is shown.
            return UserOperationsManager.Instance.GetUnInstallPopUp(appid);
        }
        public static IPopUp GetStartPopUp(bool create, string appid)
        {
            return UserOperationsManager.Instance.GetStartPopUp(appid);
        }
        public static IBubblePopCollection GetBubblePops(bool create)
        {
            return UserOperationsManager.Instance.BubblePops;
        }
        public static void ForbidSystemPop()
        {
            UserOperationsManager.Instance.ForbidSystemPop();
        }

        #endregion
        #region Properties
        public static MemberServicesImp MemberService
        {
            get { return Services.MemberServices.Instance; }
        }
        public static ProductionManagerImp ProductionManager
        {
            get { return Services.ProductionManager.Instance; }
        }

        static string currentProductionId;
        /// <summary>
        /// Setting an id equal to the current one does nothing. For a new id, when the matching
        /// production has a non-empty language that differs from the active one, the production
        /// manager's language is updated and ActiveLanguage is switched. Example: moving to a
        /// product whose language is "en" while another language is active reloads all UI text.
        /// </summary>
        public static string CurrenProductionId
        {
            get { return currentProductionId; }
            set
            {
                if (value != currentProductionId)
                {
                    currentProductionId = value;
                    // Read after the field is assigned, so this getter resolves the new id.
                    IProduction production = CurrenProduction;
                    if (production != null)
                    {
                        string language = production.Language;
                        if (!string.IsNullOrEmpty(language))
                        {
                            if (language != WUL.Localization.ML.ActiveLanguageId)
                            {
                                Services.ProductionManager.CurrentLanguage = language;
                                ActiveLanguage = language;
                            }
                        }
                    }
                }
            }
        }
        public static string ActiveLanguage
        {
            get { return WUL.Localization.ML.ActiveLanguageId; }
            set
            {
                // Unchanged or whitespace values are ignored. Otherwise it loads the language
                // resources and reapplies them to every open form that implements
                // ILocalizationContainer. It then reloads the GML form resources, and only after
                // that raises LanguageChanged with the current production as sender, so handlers
                // see a UI that is already switched.
                if (value != WUL.Localization.ML.ActiveLanguageId && !StringUtils.IsNullOrWhiteSpace(value))
                {
                    Services.ProductionManager.CurrentLanguage = value;
                    WUL.Localization.ML.LoadLangResById(value);
                    foreach (Form frm in Application.OpenForms)
                    {
                        WUL.Localization.ILocalizationContainer lc = frm as WUL.Localization.ILocalizationContainer;
                        if (lc != null)
                        {
                            WUL.Localization.ML.LoadFormLangRes(lc);
                        }
                    }
                    WUL.Ctrls.GML.LoadFormsLangRes(); ;
                    OnLanguageChanged(CurrenProduction, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// 产品商标板块标识
        /// </summary>
        public static int ProductLogo { get; set; }
        /// <summary>
        /// Looked up again by id on every read rather than cached, and null when no id is set.
        /// </summary>
        public static IProduction CurrenProduction
        {
            get
            {
                if (!string.IsNullOrEmpty(currentProductionId))
                {
                    return ProductionManager.GetProduction(ProductionCategory.Ws, currentProductionId);
                }
                return null;
            }
            set
            {
                if (value != null)
                {
                    // Writes the field directly, so unlike CurrenProductionId this setter never
                    // switches the language.
                    currentProductionId = value.Id;
                }
                else
                {
                    currentProductionId = string.Empty;
                }
            }
        }
        public static IMember CurrentMember
        {
            get { return MemberServices.CurrentMember; }
        }
        /// <summary>
        /// Depends only on a stored member id, not on HasLogon.
        /// </summary>
        public static bool CanAutoLogin
        {
            get { return !string.IsNullOrEmpty(CurrentMember.Id); }
        }
        public static bool HasLogon
        {
            get { return CurrentMember.HasLogon; }
        }
        #endregion
        #region Events
        public static EventHandler LanguageChanged;
        static void OnLanguageChanged(object sender, EventArgs e)
        {
            // The delegate field is replaced by whatever DelegateHelper.Call returns.
            LanguageChanged = DelegateHelper.Call(LanguageChanged, sender, e);
        }

        public static AsyncTaskCompletedEventHandler MemberStatusChanged;
        public static EventHandler MemberInfoChanged;
        public static EventHandler MemberLicenseChanged;
        public static IProductionEventHandler ProductionAdded;
        public static IProductionEventHandler ProductionRemoved;
        /// <summary>
        /// Each handler below forwards the underlying event to its matching public field, and only
        /// when that field has subscribers.
        /// </summary>
        static void OnStatusChanged(object sender, AsyncTaskCompletedEventArgs e)
        {
            if (MemberStatusChanged != null)
            {
                MemberStatusChanged(sender, e);
            }
        }
        static void OnInfoChanged(object sender, EventArgs e)
        {
            if (MemberInfoChanged != null)
            {
                MemberInfoChanged(sender, e);
            }
        }
        static void OnLicenseChanged(object sender, EventArgs e)
        {
            if (MemberLicenseChanged != null)
            {
                MemberLicenseChanged(sender, e);
            }
        }
        static void OnProductionAdded(object sender, IProductionEventArgs e)
        {
            if (ProductionAdded != null)
            {
                ProductionAdded(sender, e);
            }
        }


        static void OnProductionRemoved(object sender, IProductionEventArgs e)
        {
            if (ProductionRemoved != null)
            {
                ProductionRemoved(sender, e);
            }
        }

        #endregion
    }
}
