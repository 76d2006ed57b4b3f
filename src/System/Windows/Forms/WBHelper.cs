using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Microsoft.Win32;
using Syromex.AppFramework.Common;

namespace System.Windows.Forms
{
    /// <summary>
    /// 浏览器相关的辅助方法
    /// </summary>
    public static class WBHelper
    {
        private static readonly Uri blankUri = new Uri("about:blank");
        private static bool browserInited;

        public static Uri BlankUri
        {
            get { return blankUri; }
        }

        /// <summary>
        /// Once per process: on Windows, asks the WebBrowser control for the IE 11 document mode
        /// for this exe. Does nothing elsewhere or when the setting cannot be written.
        /// </summary>
        public static void InitBrowser()
        {
            if (browserInited)
            {
                return;
            }
            // The flag is set before any of the work, so a non-Windows run or a failed registry
            // write is not retried on later calls.
            browserInited = true;
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return;
            }
            try
            {
                string exeName = Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
                // The CurrentUser hive needs no administrator rights. The value is keyed by the
                // bare exe name, so it applies to any exe with that file name.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION"))
                {
                    if (key != null)
                    {
                        key.SetValue(exeName, 11001, RegistryValueKind.DWord);
                    }
                }
            }
            catch (Exception ex)
            {
                Loger.Write("WBHelper.InitBrowser", ex);
            }
        }

        /// <summary>
        /// 用默认浏览器打开链接
        /// </summary>
        public static void OpenUrl(string url, bool newWindow = true)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            try
            {
                // Passing a bare URL relies on shell execution, which is the .NET Framework
                // default. Failures are logged and never thrown.
                Process.Start(url);
            }
            catch (Exception ex)
            {
                Loger.Write("WBHelper.OpenUrl", ex);
            }
        }

        /// <summary>
        /// 后台请求链接（统计用），不显示界面，忽略结果
        /// </summary>
        public static void OperUrlHidden(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            // Fire and forget: the call returns at once and the caller never learns whether the
            // request succeeded.
            ThreadPool.QueueUserWorkItem(delegate(object state)
            {
                try
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create((string)state);
                    request.Method = "GET";
                    // 30 s, in milliseconds, for GetResponse.
                    request.Timeout = 30000;
                    // The response is disposed unread to release the connection; its body is
                    // ignored.
                    using (WebResponse response = request.GetResponse())
                    {
                    }
                }
                catch (Exception ex)
                {
                    Loger.Write("WBHelper.OperUrlHidden", ex);
                }
            }, url);
        }

        /// <summary>
        /// Parses a query such as "?a=1&amp;b=2" (the leading '?' is optional), decoding with the
        /// given encoding.
        /// </summary>
        public static NameValueCollection ParseQueryString(string query, Encoding encoding)
        {
            if (string.IsNullOrEmpty(query))
            {
                // Null or empty query gives an empty collection instead of HttpUtility's exception
                // on null.
                return new NameValueCollection();
            }
            // A null encoding falls back to UTF-8.
            return HttpUtility.ParseQueryString(query, encoding ?? Encoding.UTF8);
        }
    }
}
