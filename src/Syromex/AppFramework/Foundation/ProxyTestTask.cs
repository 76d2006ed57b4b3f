using System;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Foundation
{
    internal partial class ProxyTestTask : AsyncTask
    {
        public ProxyTestTask(string proxyServer, int proxyPort, string userName, string password, string domain)
        {
            this.proxyServer = proxyServer;
            this.proxyPort = proxyPort;
            this.userName = userName;
            this.password = password;
            this.domain = domain;
        }

        /// <summary>
        /// Succeeds only on an HTTP 200 reply fetched through the given proxy; any exception is
        /// logged and reported as failure instead of propagating.
        /// </summary>
        protected override bool OnWork(object workUserState)
        {
            System.Net.HttpWebResponse response = null;
            try
            {
                System.Net.HttpWebRequest webRequest = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(url);
                webRequest.ContentType = @"application/json";
                string proxy = String.Format("{0}:{1}", proxyServer, proxyPort);
                System.Net.WebProxy webProxy = new System.Net.WebProxy(proxy);
                // Credentials are attached only when both user name and password are present; a
                // domain is passed along only if it is also given, otherwise the proxy is used
                // anonymously.
                if (!String.IsNullOrEmpty(userName) && !String.IsNullOrEmpty(password) && !String.IsNullOrEmpty(domain))
                    webProxy.Credentials = new System.Net.NetworkCredential(userName, password, domain);
                else if (!String.IsNullOrEmpty(userName) && !String.IsNullOrEmpty(password) && String.IsNullOrEmpty(domain))
                    webProxy.Credentials = new System.Net.NetworkCredential(userName, password);

                webRequest.Proxy = webProxy;
                // KeepAlive is off so each test opens a new connection through the proxy rather
                // than reusing an earlier one.
                webRequest.KeepAlive = false;
                response = (System.Net.HttpWebResponse)webRequest.GetResponse();
                return response != null && response.StatusCode == System.Net.HttpStatusCode.OK ? true : false;
            }
            catch (Exception ex)
            {
                Syromex.AppFramework.Common.Loger.WriteLine("connection error:" + ex.ToString(), Common.LogLevel.Error);
                return false;
            }
            finally
            {
                // Response is closed on every path, including when the status check returns false.
                if (response != null)
                    response.Close();
            }
        }
    }

}
