// Stand-in for the vendor's WAS server, which is not in the tree and that no registry serves.
// It answers the helper's `?method=<group>.<action>` calls (account, store, licence, billing,
// operations and support) and the pages and files it hands out, on HttpListener, with its state
// in JSON files in a data folder. Start: WasServer.exe <port> <dataFolder>
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WasServer
{
    /// <summary>An error reply: a code other than 0, with its text as msg.</summary>
    public class WasError : Exception
    {
        public readonly int Code;

        public WasError(int code, string message) : base(message)
        {
            Code = code;
        }
    }

    /// <summary>A `?method=` call: query and form fields, and the files of a multipart body.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class MethodAttribute : Attribute
    {
        public readonly string Name;

        public MethodAttribute(string name)
        {
            Name = name;
        }
    }

    /// <summary>A page or file under /&lt;name&gt;/ that the server hands out by URL.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class PageAttribute : Attribute
    {
        public readonly string Name;

        public PageAttribute(string name)
        {
            Name = name;
        }
    }

    public class Request
    {
        public HttpListenerRequest Http;
        public NameValueCollection Params = new NameValueCollection();
        public Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public Dictionary<string, string> FileNames = new Dictionary<string, string>();
        /// <summary>The path below the page's name, for pages.</summary>
        public string SubPath;

        public string this[string name]
        {
            get { return Params[name]; }
        }

        /// <summary>"http://host:port" as the request came, so handed-out URLs go the same way.</summary>
        public string BaseUrl
        {
            get { return "http://" + (Http.Headers["Host"] ?? Http.Url.Authority); }
        }

        public string Required(string name)
        {
            string value = Params[name];
            if (string.IsNullOrEmpty(value))
                throw new WasError(400, name + " is missing.");
            return value;
        }
    }

    /// <summary>What a page answers: a content type and its bytes.</summary>
    public class PageReply
    {
        public string ContentType;
        public byte[] Body;

        public static PageReply Html(string html)
        {
            return new PageReply { ContentType = "text/html; charset=utf-8", Body = Encoding.UTF8.GetBytes(html) };
        }
    }

    public partial class Server
    {
        private readonly string dataFolder;
        private readonly object stateLock = new object();
        private readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, MethodInfo> pages = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
        private HttpListener listener;

        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: WasServer.exe <port> [dataFolder]");
                return 2;
            }
            Server server = new Server(args.Length > 1 ? args[1] : "data");
            server.Start(int.Parse(args[0]));
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        public Server(string dataFolder)
        {
            this.dataFolder = Path.GetFullPath(dataFolder);
            Directory.CreateDirectory(this.dataFolder);
            foreach (MethodInfo method in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                MethodAttribute call = method.GetCustomAttribute<MethodAttribute>();
                if (call != null)
                    methods[call.Name] = method;
                PageAttribute page = method.GetCustomAttribute<PageAttribute>();
                if (page != null)
                    pages[page.Name] = method;
            }
        }

        /// <summary>
        /// Listens on every address of the port, so proxy-form requests (an absolute URL in the
        /// request line, any Host) are answered as well.
        /// </summary>
        public void Start(int port)
        {
            listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            Thread thread = new Thread(Listen) { IsBackground = true };
            thread.Start();
            Console.WriteLine("WasServer listening on port " + port + ", data in " + dataFolder);
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(delegate { Handle(context); });
            }
        }

        [Method("common.init.check")]
        private object InitCheck(Request request)
        {
            return new { type = request["type"], time = DateTime.UtcNow };
        }

        private void Handle(HttpListenerContext context)
        {
            try
            {
                Request request = Read(context.Request);
                string[] segments = context.Request.Url.AbsolutePath.Trim('/').Split(new[] { '/' }, 2);
                if (segments[0] == "v1")
                {
                    WriteJson(context, Call(request));
                    return;
                }
                MethodInfo page;
                if (!pages.TryGetValue(segments[0], out page))
                {
                    context.Response.StatusCode = 404;
                    context.Response.Close();
                    return;
                }
                request.SubPath = segments.Length > 1 ? HttpUtility.UrlDecode(segments[1]) : string.Empty;
                PageReply reply;
                lock (stateLock)
                {
                    reply = (PageReply)Invoke(page, request);
                }
                if (reply == null)
                {
                    context.Response.StatusCode = 404;
                    context.Response.Close();
                    return;
                }
                context.Response.ContentType = reply.ContentType;
                context.Response.Close(reply.Body, false);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                try
                {
                    context.Response.StatusCode = 500;
                    context.Response.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        private JObject Call(Request request)
        {
            int code = 0;
            string message = string.Empty;
            object data = null;
            MethodInfo method;
            string name = request["method"] ?? string.Empty;
            if (!methods.TryGetValue(name, out method))
            {
                code = 404;
                message = "Unknown method: " + name;
            }
            else
            {
                try
                {
                    lock (stateLock)
                    {
                        data = Invoke(method, request);
                    }
                }
                catch (WasError ex)
                {
                    code = ex.Code;
                    message = ex.Message;
                }
            }
            JObject reply = new JObject();
            reply["code"] = code;
            reply["msg"] = message;
            reply["data"] = data == null ? JValue.CreateNull() : JToken.FromObject(data);
            return reply;
        }

        private object Invoke(MethodInfo method, Request request)
        {
            try
            {
                return method.Invoke(this, new object[] { request });
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        private static void WriteJson(HttpListenerContext context, JObject reply)
        {
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.Close(Encoding.UTF8.GetBytes(reply.ToString(Formatting.None)), false);
        }

        /// <summary>Query fields, then the body's: form-encoded, or multipart with files.</summary>
        private static Request Read(HttpListenerRequest http)
        {
            Request request = new Request { Http = http };
            request.Params.Add(http.QueryString);
            if (!http.HasEntityBody)
                return request;
            byte[] body;
            using (MemoryStream buffer = new MemoryStream())
            {
                http.InputStream.CopyTo(buffer);
                body = buffer.ToArray();
            }
            string contentType = http.ContentType ?? string.Empty;
            if (contentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
                ReadMultipart(request, body, contentType.Substring(contentType.IndexOf("boundary=", StringComparison.Ordinal) + 9).Trim('"'));
            else
                request.Params.Add(HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body)));
            return request;
        }

        private static void ReadMultipart(Request request, byte[] body, string boundary)
        {
            byte[] delimiter = Encoding.ASCII.GetBytes("--" + boundary);
            int start = IndexOf(body, delimiter, 0);
            while (start >= 0)
            {
                int headerStart = start + delimiter.Length + 2;
                int end = IndexOf(body, delimiter, headerStart);
                if (end < 0)
                    break;
                int headerEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), headerStart);
                string headers = Encoding.UTF8.GetString(body, headerStart, headerEnd - headerStart);
                int dataStart = headerEnd + 4;
                byte[] data = new byte[end - 2 - dataStart];
                Array.Copy(body, dataStart, data, 0, data.Length);
                string name = HeaderValue(headers, "name");
                string fileName = HeaderValue(headers, "filename");
                if (fileName != null)
                {
                    request.Files[name] = data;
                    request.FileNames[name] = fileName;
                }
                else if (name != null)
                {
                    request.Params.Add(name, Encoding.UTF8.GetString(data));
                }
                start = end;
            }
        }

        private static string HeaderValue(string headers, string key)
        {
            string marker = " " + key + "=\"";
            int index = headers.IndexOf(marker, StringComparison.OrdinalIgnoreCase);
            if (index < 0)
                marker = ";" + key + "=\"";
            index = headers.IndexOf(marker, StringComparison.OrdinalIgnoreCase);
            if (index < 0)
                return null;
            index += marker.Length;
            return headers.Substring(index, headers.IndexOf('"', index) - index);
        }

        private static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = from; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                    j++;
                if (j == pattern.Length)
                    return i;
            }
            return -1;
        }

        /// <summary>A state file of the data folder, or a new T when there is none yet.</summary>
        private T Load<T>(string name) where T : new()
        {
            string path = Path.Combine(dataFolder, name + ".json");
            return File.Exists(path) ? JsonConvert.DeserializeObject<T>(File.ReadAllText(path, Encoding.UTF8)) : new T();
        }

        private void Save(string name, object state)
        {
            File.WriteAllText(Path.Combine(dataFolder, name + ".json"), JsonConvert.SerializeObject(state, Formatting.Indented), new UTF8Encoding(false));
        }
    }
}
