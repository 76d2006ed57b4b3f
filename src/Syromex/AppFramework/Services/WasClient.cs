using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Syromex.AppFramework.Common;
using Syromex.AppFramework.Tasks;

namespace Syromex.AppFramework.Services
{
    /// <summary>
    /// A reply of the WAS server with a code other than 0, or a call that did not reach it
    /// (code 0, or the HTTP status of a proxy's answer).
    /// </summary>
    public class WasException : Exception
    {
        public WasException(int code, string message)
            : base(message)
        {
            Code = code;
        }

        public int Code { get; private set; }
    }

    /// <summary>
    /// The one client of the WAS server (account, store, licence, billing, operations and support
    /// calls): `?method=&lt;group&gt;.&lt;action&gt;` with form-encoded parameters, multipart when
    /// files go along; the reply is JSON {code, msg, data}. Requests use the process's proxy
    /// setting (SupportServices.SetGlobalWebProxy).
    /// </summary>
    internal static class WasClient
    {
        internal const string DefaultBaseAddress = "http://was.example/v1/";

        /// <summary>
        /// http://ServerAddr:ServerPort/v1/ with the login-server setting (ServerType 1), else the
        /// default server.
        /// </summary>
        public static string BaseAddress
        {
            get
            {
                SystemAttributeUtils settings = SystemAttributeUtils.Instance;
                if (settings.ServerType == 1 && !string.IsNullOrEmpty(settings.ServerAddr))
                    return string.Format("http://{0}:{1}/v1/", settings.ServerAddr, settings.ServerPort > 0 ? settings.ServerPort : 80);
                return DefaultBaseAddress;
            }
        }

        /// <summary>
        /// Sends the method and returns the reply's data. Throws WasException for an error reply,
        /// a call that failed or a reply that is not the server's. files maps a field name to a
        /// local file's path.
        /// </summary>
        public static JToken Call(string method, IDictionary<string, string> parameters, IDictionary<string, string> files = null)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(BaseAddress + "?method=" + Uri.EscapeDataString(method));
                request.Method = "POST";
                byte[] body = files != null && files.Count > 0 ? Multipart(request, parameters, files) : FormEncoded(request, parameters);
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
                JObject reply;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    reply = JObject.Parse(reader.ReadToEnd());
                }
                int code = (int)reply["code"];
                if (code != 0)
                    throw new WasException(code, (string)reply["msg"]);
                return reply["data"];
            }
            catch (WebException ex)
            {
                using (HttpWebResponse response = ex.Response as HttpWebResponse)
                {
                    Loger.WriteLine("WAS " + method + ": " + ex.Message, LogLevel.Error);
                    throw new WasException(response != null ? (int)response.StatusCode : 0, ex.Message);
                }
            }
            catch (JsonException ex)
            {
                // Something other than the server answered (a proxy's page, say).
                Loger.WriteLine("WAS " + method + ": " + ex.Message, LogLevel.Error);
                throw new WasException(0, ex.Message);
            }
        }

        /// <summary>
        /// A started task that makes the call: Result is result(data) (the data itself when
        /// result is null); a failure carries the reply's code and text.
        /// </summary>
        public static IAsyncTask Start(string method, IDictionary<string, string> parameters, Func<JToken, object> result, object userState, IDictionary<string, string> files = null)
        {
            return Run(delegate(AsyncTask t, object s)
            {
                JToken data = Call(method, parameters, files);
                t.Result = result != null ? result(data) : data;
                return true;
            }, userState);
        }

        /// <summary>
        /// A started task whose work makes calls: a WasException fails it with the reply's code
        /// and text.
        /// </summary>
        public static IAsyncTask Run(AsyncTaskWorkCallback work, object userState)
        {
            AsyncTask task = new AsyncTask(delegate(AsyncTask t, object s)
            {
                try
                {
                    return work(t, s);
                }
                catch (WasException ex)
                {
                    t.ErrorCode = ex.Code;
                    t.ErrorText = ex.Message;
                    return false;
                }
            }, userState);
            task.Start();
            return task;
        }

        private static byte[] FormEncoded(HttpWebRequest request, IDictionary<string, string> parameters)
        {
            StringBuilder form = new StringBuilder();
            if (parameters != null)
            {
                foreach (KeyValuePair<string, string> parameter in parameters)
                {
                    if (form.Length > 0)
                        form.Append('&');
                    form.Append(HttpUtility.UrlEncode(parameter.Key)).Append('=').Append(HttpUtility.UrlEncode(parameter.Value ?? string.Empty));
                }
            }
            request.ContentType = "application/x-www-form-urlencoded";
            return Encoding.UTF8.GetBytes(form.ToString());
        }

        private static byte[] Multipart(HttpWebRequest request, IDictionary<string, string> parameters, IDictionary<string, string> files)
        {
            string boundary = "----WAF" + Guid.NewGuid().ToString("N");
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            using (MemoryStream body = new MemoryStream())
            {
                if (parameters != null)
                {
                    foreach (KeyValuePair<string, string> parameter in parameters)
                    {
                        Write(body, string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n{2}\r\n", boundary, parameter.Key, parameter.Value));
                    }
                }
                foreach (KeyValuePair<string, string> file in files)
                {
                    Write(body, string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{2}\"\r\nContent-Type: application/octet-stream\r\n\r\n", boundary, file.Key, Path.GetFileName(file.Value)));
                    byte[] data = File.ReadAllBytes(file.Value);
                    body.Write(data, 0, data.Length);
                    Write(body, "\r\n");
                }
                Write(body, "--" + boundary + "--\r\n");
                return body.ToArray();
            }
        }

        private static void Write(Stream stream, string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            stream.Write(data, 0, data.Length);
        }
    }
}
