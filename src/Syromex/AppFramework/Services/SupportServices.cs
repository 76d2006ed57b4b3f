using System.Collections.Generic;
using System.IO;
using System.Net;
using Syromex.AppFramework.Common;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Services
{
    public class SupportServices
    {
        /// <summary>
        /// 上传反馈（文字、截图、日志）到支持服务器
        /// The image and the log go along when their files exist; production is null when the
        /// helper has no current product.
        /// </summary>
        public IAsyncTask SendFeedBack(IProduction production, string email, string description, string imagePath, string logPath, object userState)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters["product"] = production != null ? production.Id : string.Empty;
            parameters["email"] = email;
            parameters["description"] = description;
            Dictionary<string, string> files = new Dictionary<string, string>();
            if (File.Exists(imagePath))
            {
                files["image"] = imagePath;
            }
            if (File.Exists(logPath))
            {
                files["log"] = logPath;
            }
            return WasClient.Start("support.feedback", parameters, null, userState, files);
        }

        /// <summary>
        /// Applies the saved proxy settings to every later WebRequest of the process: type 0 no
        /// proxy, 1 the HTTP proxy server:port (with credentials when user name and password are
        /// set), 2 the system (IE) settings.
        /// </summary>
        public void SetGlobalWebProxy()
        {
            SystemAttributeUtils settings = SystemAttributeUtils.Instance;
            switch (settings.ProxyType)
            {
                case 1:
                    WebProxy proxy = settings.ProxyPort > 0 ? new WebProxy(settings.ProxyServer, settings.ProxyPort) : new WebProxy(settings.ProxyServer);
                    if (!string.IsNullOrEmpty(settings.UserName) && !string.IsNullOrEmpty(settings.Password))
                    {
                        if (!string.IsNullOrEmpty(settings.Domain))
                        {
                            proxy.Credentials = new NetworkCredential(settings.UserName, settings.Password, settings.Domain);
                        }
                        else
                        {
                            proxy.Credentials = new NetworkCredential(settings.UserName, settings.Password);
                        }
                    }
                    WebRequest.DefaultWebProxy = proxy;
                    break;
                case 2:
                    IWebProxy systemProxy = WebRequest.GetSystemWebProxy();
                    systemProxy.Credentials = CredentialCache.DefaultCredentials;
                    WebRequest.DefaultWebProxy = systemProxy;
                    break;
                default:
                    WebRequest.DefaultWebProxy = null;
                    break;
            }
        }
    }
}
