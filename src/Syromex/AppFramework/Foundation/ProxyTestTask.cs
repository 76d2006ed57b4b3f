/*
 * Tests whether a proxy server can reach a fixed endpoint. OnWork sends one request through the
 * proxy given to the constructor and reports success only for an HTTP 200 response. Any exception
 * is logged and turns into false, including the WebException that GetResponse raises for error
 * statuses or unreachable hosts.
 */
using System;
using System.Net;
using System.IO;
using Syromex.AppFramework.Common;
using Syromex.AppFramework.Tasks;
using Syromex.AppFramework.Configuration;

namespace Syromex.AppFramework.Foundation
{
    internal partial class ProxyTestTask : AsyncTask
    {
        private const string url = "http://was.example/v1/?method=common.init.check&type=network";
        private string proxyServer;
        private int proxyPort;
        private string userName;
        private string password;
        private string domain;

        public ProxyTestTask(string proxyServer, int proxyPort, string userName, string password, string domain)
        {
            this.proxyServer = proxyServer;
            this.proxyPort = proxyPort;
            this.userName = userName;
            this.password = password;
            this.domain = domain;
        }

        protected override bool OnWork(object workUserState)
        {
            HttpWebResponse res = null;
            try
            {
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.ContentType = "application/json";
                //proxy setting.
                string proxy = string.Format("{0}:{1}", proxyServer, proxyPort);
                // The address is "host:port", so server "p1" and port 8080 give "p1:8080".
                WebProxy webProxy = new WebProxy(proxy);
                // With user name, password and domain all non-empty, the credentials carry the
                // domain. With only the domain empty, they go without it. If the user name or
                // password is empty, no credentials are set.
                if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(password) && !string.IsNullOrEmpty(domain))
                {
                    webProxy.Credentials = new NetworkCredential(userName, password, domain);
                }
                else if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(password) && string.IsNullOrEmpty(domain))
                {
                    webProxy.Credentials = new NetworkCredential(userName, password);

                }
                httpWebRequest.Proxy = webProxy;
                // The connection is not kept open for reuse after this single test request.
                httpWebRequest.KeepAlive = false;
                res = (HttpWebResponse)httpWebRequest.GetResponse();
                if (res != null && res.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exp)
            {
                Loger.WriteLine("connection error:" + exp.ToString(), LogLevel.Error);
                return false;
            }
            finally
            {
                // Closes the response on every path, including the returns inside try, so its
                // connection is released.
                if (res != null)
                {
                    res.Close();
                }
            }
        }
    }
}
