using System;
using System.Drawing;
using Syromex.AppFramework.Remoting;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// 独立进程内WAF服务的远程接口，产品端的 WAF 通过它调用 WAFServices
    /// </summary>
    public interface IWAFServices
    {
        /// <summary>
        /// Write-only: the service is told which member is current, but cannot be asked.
        /// </summary>
        string MemberId { set; }
        string ActiveLanguage { get; set; }
        int ProductLogo { get; set; }

        /// <summary>
        /// Returns a task rather than blocking. immediately is passed through to the service.
        /// </summary>
        IAsyncTask AutoLogin(IntPtr hwnd, string productionId, bool immediately);
        /// <summary>
        /// The Show* methods returning ModalResult block until the form closes and report how it
        /// closed.
        /// </summary>
        ModalResult ShowLoginForm(IntPtr hwnd, string productionId);
        ModalResult ShowStartLoginForm(IntPtr hwnd, string productionId);
        ModalResult ShowRegisterForm(IntPtr hwnd, string productionId);
        void LaunchProduction(string pid, int orderId);
        ModalResult ShowUpdateForm(IntPtr hwnd, string productionId, bool immediately);
        /// <summary>
        /// Unlike ShowUpdateForm, this one returns a task, so the caller is not blocked.
        /// </summary>
        IAsyncTask ShowAutoUpdateForm(IntPtr hwnd, string productionId, object userState, bool immediately);
        ModalResult ShowPurchaseForm(IntPtr hwnd, string productionId, string purchaseId);
        /// <summary>
        /// These overloads add trial and feature flags and then a price type; the shortest covers
        /// the plain case.
        /// </summary>
        ModalResult ShowPurchaseForm(IntPtr hwnd, string productionId, string purchaseId, bool canTrail, bool showFeature);
        ModalResult ShowPurchaseForm(IntPtr hwnd, string productionId, string purchaseId, bool canTrail, bool showFeature, string priceType);
        ModalResult ShowPurchaseHintForm(IntPtr hwnd, string productionId, string purchaseId);
        void ShowStartPopForm(string appid);
        ModalResult ShowFeedBackForm(IntPtr hwnd, string productionId);
        ModalResult ShowLicensesForm(IntPtr hwnd, string productionId);
        ModalResult ShowMemberForm(IntPtr hwnd, string productionId);
        ModalResult ShowRecommendForm(IntPtr hwnd, string productionId, string recommondLocation);
        /// <summary>
        /// Tells the service whether this product handles feature showing itself.
        /// </summary>
        void IsHandleFeatureShowing(string productionId, bool ishandle);
        void SetColor(string productionId, Color color);
        /// <summary>
        /// 产品端 WAF.Start 交来它的 RemotingEventHelper 与进程号；返回会员
        /// </summary>
        IMember AddEventHelper(string productionId, RemotingObject eventHelper, int processId);
    }
}
