// Stand-in for WUL.Ctrls.GWebBrowser: a plain browser that fetches pages itself and shows their text with clickable links.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace WUL.Ctrls
{
    public delegate void WebBrowserNavigateErrorEventHandler(object sender, WebBrowserNavigateErrorEventArgs e);

    public delegate void WebBrowserNewWindow2EventHandler(object sender, WebBrowserNewWindow2EventArgs e);

    public class WebBrowserNavigateErrorEventArgs : EventArgs
    {
        private readonly Uri url;

        public WebBrowserNavigateErrorEventArgs(Uri url)
        {
            this.url = url;
        }

        /// <summary>The address that failed.</summary>
        public Uri Url
        {
            get { return this.url; }
        }
    }

    public class WebBrowserNewWindow2EventArgs : CancelEventArgs
    {
        private readonly Uri url;

        public WebBrowserNewWindow2EventArgs(Uri url)
        {
            this.url = url;
        }

        /// <summary>The address the page wants to open in a new window.</summary>
        public Uri Url
        {
            get { return this.url; }
        }
    }

    /// <summary>
    /// Navigate raises Navigating (cancellable), then fetches http, https and file pages on a worker
    /// thread (through WebRequest.DefaultWebProxy, with cookies kept per browser) and raises
    /// DocumentCompleted or NavigateError on the UI thread. Redirects are followed one by one, each
    /// raising Navigating, so custom-scheme redirects (waf:) reach the handlers. The page is shown as
    /// its text with the links clickable: a click navigates there, or raises NewWindow2 and NewWindow
    /// for a target="_blank" link, or WindowClosing for a "javascript:window.close()" link. No script
    /// runs, so Document.Window.Error and Quit are never raised.
    /// </summary>
    public class GWebBrowser : Panel
    {
        private const int MaxRedirects = 20;

        private static readonly Regex TitlePattern = new Regex("<title[^>]*>(.*?)</title\\s*>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex TokenPattern = new Regex(
            "<!--.*?-->|<(script|style|head|noscript|select|textarea)\\b[^>]*>.*?</\\1\\s*>|<(/?)([a-zA-Z][a-zA-Z0-9]*)([^>]*)>",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex SpacePattern = new Regex("[\\s\\u00a0]+");
        private static readonly Regex CharsetPattern = new Regex("charset\\s*=\\s*[\"']?([A-Za-z0-9_\\-:.]+)", RegexOptions.IgnoreCase);

        private readonly object syncRoot = new object();
        private readonly SynchronizationContext uiContext;
        private readonly CookieContainer cookies = new CookieContainer();
        private readonly LinkLabel view;
        private Uri url;
        private WebBrowserReadyState readyState = WebBrowserReadyState.Uninitialized;
        private WebDocument document;
        private int navigationId;
        private HttpWebRequest request;
        private bool windowFloating;
        private bool allowWebBrowserDrop = true;
        private bool isWebBrowserContextMenuEnabled = true;
        private bool scriptErrorsSuppressed;
        private bool scrollBarsEnabled = true;
        private bool webBrowserShortcutsEnabled = true;
        private bool overflowHidden;

        public event WebBrowserNavigatingEventHandler Navigating;

        public event WebBrowserDocumentCompletedEventHandler DocumentCompleted;

        public event WebBrowserNavigateErrorEventHandler NavigateError;

        public event CancelEventHandler NewWindow;

        public event WebBrowserNewWindow2EventHandler NewWindow2;

        public event CancelEventHandler WindowClosing;

        public event EventHandler Quit;

        public GWebBrowser()
        {
            // Controls are created on the UI thread, so its context is current here; completions
            // are posted through it, also before this control has a handle.
            this.uiContext = SynchronizationContext.Current as WindowsFormsSynchronizationContext;
            if (this.uiContext == null)
            {
                this.uiContext = new WindowsFormsSynchronizationContext();
            }
            this.BackColor = Color.White;
            this.AutoScroll = true;

            this.view = new LinkLabel();
            this.view.AutoSize = false;
            this.view.UseMnemonic = false;
            this.view.Location = new Point(8, 8);
            this.view.Text = string.Empty;
            this.view.Links.Clear();
            this.view.LinkClicked += new LinkLabelLinkClickedEventHandler(View_LinkClicked);
            this.view.GotFocus += new EventHandler(View_GotFocus);
            this.Controls.Add(this.view);
        }

        /// <summary>
        /// Stored only. In the original the browser floated in its own top-level window; here it is
        /// always a child control.
        /// </summary>
        public bool WindowFloating
        {
            get { return this.windowFloating; }
            set { this.windowFloating = value; }
        }

        /// <summary>Stored only: nothing can be dropped on the plain view.</summary>
        public bool AllowWebBrowserDrop
        {
            get { return this.allowWebBrowserDrop; }
            set { this.allowWebBrowserDrop = value; }
        }

        /// <summary>Stored only: the plain view has no context menu.</summary>
        public bool IsWebBrowserContextMenuEnabled
        {
            get { return this.isWebBrowserContextMenuEnabled; }
            set { this.isWebBrowserContextMenuEnabled = value; }
        }

        /// <summary>Stored only: no script runs, so there are no script errors to show.</summary>
        public bool ScriptErrorsSuppressed
        {
            get { return this.scriptErrorsSuppressed; }
            set { this.scriptErrorsSuppressed = value; }
        }

        /// <summary>False shows no scroll bars; a page longer than the control is cut off.</summary>
        public bool ScrollBarsEnabled
        {
            get { return this.scrollBarsEnabled; }
            set
            {
                this.scrollBarsEnabled = value;
                UpdateScrolling();
            }
        }

        /// <summary>Stored only: the plain view has no browser shortcuts.</summary>
        public bool WebBrowserShortcutsEnabled
        {
            get { return this.webBrowserShortcutsEnabled; }
            set { this.webBrowserShortcutsEnabled = value; }
        }

        /// <summary>
        /// The address of the current or loading page (after redirects, the last one), or null.
        /// Setting it navigates there; null stops loading and clears the page.
        /// </summary>
        public Uri Url
        {
            get { return this.url; }
            set
            {
                if (value != null)
                {
                    Navigate(value);
                    return;
                }
                Stop();
                this.url = null;
                this.document = null;
                this.readyState = WebBrowserReadyState.Uninitialized;
                ShowPage(string.Empty, new List<PageLink>());
            }
        }

        public WebBrowserReadyState ReadyState
        {
            get { return this.readyState; }
        }

        /// <summary>The page shown, or null before the first page completes.</summary>
        public WebDocument Document
        {
            get { return this.document; }
        }

        public IntPtr ContainerHandle
        {
            get { return this.Handle; }
        }

        public void Navigate(string urlString)
        {
            Uri target;
            if (string.IsNullOrEmpty(urlString))
            {
                target = new Uri("about:blank");
            }
            else if (!Uri.TryCreate(urlString, UriKind.Absolute, out target))
            {
                // Like a browser's address bar: a bare host name means http.
                target = new Uri("http://" + urlString);
            }
            Navigate(target);
        }

        public void Navigate(Uri url)
        {
            NavigateCore(url, 0);
        }

        /// <summary>
        /// Stops loading; a page still being fetched raises no event.
        /// </summary>
        public void Stop()
        {
            CancelFetch();
            if (this.readyState == WebBrowserReadyState.Loading)
            {
                this.readyState = this.document != null ? WebBrowserReadyState.Complete : WebBrowserReadyState.Uninitialized;
            }
        }

        private void NavigateCore(Uri target, int redirects)
        {
            if (this.IsDisposed || target == null)
            {
                return;
            }
            WebBrowserNavigatingEventArgs e = new WebBrowserNavigatingEventArgs(target, string.Empty);
            WebBrowserNavigatingEventHandler handler = this.Navigating;
            if (handler != null)
            {
                handler(this, e);
            }
            if (e.Cancel || this.IsDisposed)
            {
                return;
            }

            CancelFetch();
            Fetch job = new Fetch();
            lock (this.syncRoot)
            {
                job.Id = ++this.navigationId;
            }
            job.Url = target;
            job.Redirects = redirects;
            this.url = target;
            this.readyState = WebBrowserReadyState.Loading;

            string scheme = target.Scheme.ToLowerInvariant();
            if (scheme == "about")
            {
                job.ContentType = "text/html";
                job.Content = string.Empty;
                Post(job);
            }
            else if (scheme == Uri.UriSchemeHttp || scheme == Uri.UriSchemeHttps || scheme == Uri.UriSchemeFile)
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(Download), job);
            }
            else
            {
                job.Failed = true;
                job.Message = "Unsupported address: " + target.OriginalString;
                Post(job);
            }
        }

        private void CancelFetch()
        {
            HttpWebRequest current;
            lock (this.syncRoot)
            {
                this.navigationId++;
                current = this.request;
                this.request = null;
            }
            if (current != null)
            {
                current.Abort();
            }
        }

        private void Post(Fetch job)
        {
            this.uiContext.Post(new SendOrPostCallback(Finish), job);
        }

        /// <summary>
        /// Runs on a worker thread: fetches the page into the job and posts it back.
        /// </summary>
        private void Download(object state)
        {
            Fetch job = (Fetch)state;
            try
            {
                if (job.Url.IsFile)
                {
                    byte[] data = File.ReadAllBytes(job.Url.LocalPath);
                    string extension = Path.GetExtension(job.Url.LocalPath).ToLowerInvariant();
                    job.ContentType = extension == ".htm" || extension == ".html" ? "text/html" : "text/plain";
                    job.Content = Decode(data, null);
                }
                else
                {
                    HttpWebRequest web = (HttpWebRequest)WebRequest.Create(job.Url);
                    web.Proxy = WebRequest.DefaultWebProxy;
                    web.CookieContainer = this.cookies;
                    web.AllowAutoRedirect = false;
                    web.UserAgent = "Mozilla/5.0 (compatible; WUL GWebBrowser)";
                    web.Accept = "text/html, */*";
                    lock (this.syncRoot)
                    {
                        if (job.Id != this.navigationId)
                        {
                            // Stopped or replaced before the request went out.
                            return;
                        }
                        this.request = web;
                    }
                    using (HttpWebResponse response = (HttpWebResponse)web.GetResponse())
                    {
                        int status = (int)response.StatusCode;
                        string location = response.Headers[HttpResponseHeader.Location];
                        if (status >= 300 && status < 400 && !string.IsNullOrEmpty(location))
                        {
                            job.Redirect = new Uri(job.Url, location);
                        }
                        else
                        {
                            job.ContentType = response.ContentType ?? string.Empty;
                            using (Stream stream = response.GetResponseStream())
                            using (MemoryStream buffer = new MemoryStream())
                            {
                                stream.CopyTo(buffer);
                                job.Content = Decode(buffer.ToArray(), job.ContentType);
                            }
                            job.Url = response.ResponseUri ?? job.Url;
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                job.Failed = true;
                job.Message = ex.Message;
                if (ex.Response != null)
                {
                    ex.Response.Close();
                }
            }
            catch (Exception ex)
            {
                job.Failed = true;
                job.Message = ex.Message;
            }
            Post(job);
        }

        /// <summary>
        /// Runs on the UI thread: follows a redirect, or shows the page and raises DocumentCompleted,
        /// or raises NavigateError. A job that was stopped or replaced meanwhile is dropped.
        /// </summary>
        private void Finish(object state)
        {
            Fetch job = (Fetch)state;
            lock (this.syncRoot)
            {
                if (this.IsDisposed || job.Id != this.navigationId)
                {
                    return;
                }
                this.request = null;
            }
            if (job.Redirect != null)
            {
                if (job.Redirects < MaxRedirects)
                {
                    NavigateCore(job.Redirect, job.Redirects + 1);
                    if (job.Id == this.navigationId)
                    {
                        // The redirect was cancelled in Navigating: loading ends here.
                        this.readyState = this.document != null ? WebBrowserReadyState.Complete : WebBrowserReadyState.Uninitialized;
                    }
                    return;
                }
                job.Failed = true;
                job.Message = "Too many redirects.";
            }
            if (job.Failed)
            {
                WebBrowserNavigateErrorEventArgs error = new WebBrowserNavigateErrorEventArgs(job.Url);
                WebBrowserNavigateErrorEventHandler errorHandler = this.NavigateError;
                if (errorHandler != null)
                {
                    errorHandler(this, error);
                }
                if (this.IsDisposed || job.Id != this.navigationId)
                {
                    return;
                }
                this.readyState = WebBrowserReadyState.Complete;
                this.document = null;
                ShowPage("This page cannot be displayed.\n\n" + job.Url.OriginalString + "\n" + job.Message, new List<PageLink>());
                return;
            }

            this.url = job.Url;
            string content = job.Content ?? string.Empty;
            List<PageLink> links = new List<PageLink>();
            string title = string.Empty;
            string text;
            if (job.ContentType.IndexOf("html", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                text = HtmlToText(content, links, out title);
            }
            else if (job.ContentType.StartsWith("text/", StringComparison.OrdinalIgnoreCase) || job.ContentType.Length == 0)
            {
                text = content;
            }
            else
            {
                text = "(" + job.ContentType + ", " + content.Length + " characters)";
            }
            if (title.Length > 0)
            {
                text = text.Length > 0 ? title + "\n\n" + text : title;
                foreach (PageLink link in links)
                {
                    link.Start += title.Length + 2;
                }
            }
            this.overflowHidden = false;
            this.document = new WebDocument(this);
            ShowPage(text, links);
            this.readyState = WebBrowserReadyState.Complete;

            WebBrowserDocumentCompletedEventHandler handler = this.DocumentCompleted;
            if (handler != null)
            {
                handler(this, new WebBrowserDocumentCompletedEventArgs(job.Url));
            }
        }

        private static string Decode(byte[] data, string contentType)
        {
            Encoding encoding = null;
            Match match = contentType != null ? CharsetPattern.Match(contentType) : Match.Empty;
            if (!match.Success)
            {
                // A <meta charset> near the top of the page.
                match = CharsetPattern.Match(Encoding.ASCII.GetString(data, 0, Math.Min(data.Length, 2048)));
            }
            if (match.Success)
            {
                try
                {
                    encoding = Encoding.GetEncoding(match.Groups[1].Value);
                }
                catch (ArgumentException)
                {
                    encoding = null;
                }
            }
            return (encoding ?? Encoding.UTF8).GetString(data);
        }

        /// <summary>
        /// The page's text, with scripts, styles and the head left out, block tags as line breaks and
        /// each &lt;a href&gt; recorded as a link over its text.
        /// </summary>
        private static string HtmlToText(string html, List<PageLink> links, out string title)
        {
            Match titleMatch = TitlePattern.Match(html);
            title = titleMatch.Success ? SpacePattern.Replace(WebUtility.HtmlDecode(titleMatch.Groups[1].Value), " ").Trim() : string.Empty;

            StringBuilder text = new StringBuilder();
            PageLink open = null;
            int last = 0;
            foreach (Match token in TokenPattern.Matches(html))
            {
                AppendText(text, html.Substring(last, token.Index - last));
                last = token.Index + token.Length;
                if (!token.Groups[3].Success)
                {
                    continue;
                }
                bool closing = token.Groups[2].Value == "/";
                string name = token.Groups[3].Value.ToLowerInvariant();
                string attributes = token.Groups[4].Value;
                switch (name)
                {
                    case "a":
                        if (open != null)
                        {
                            CloseLink(text, open, links);
                            open = null;
                        }
                        string href = closing ? null : Attribute(attributes, "href");
                        if (href != null)
                        {
                            open = new PageLink();
                            open.Start = text.Length;
                            open.Href = href;
                            open.Target = Attribute(attributes, "target") ?? string.Empty;
                        }
                        break;
                    case "img":
                        string alt = Attribute(attributes, "alt");
                        if (open != null && !string.IsNullOrEmpty(alt))
                        {
                            AppendText(text, "[" + alt + "]");
                        }
                        break;
                    case "br":
                    case "div":
                    case "li":
                    case "tr":
                    case "dt":
                    case "dd":
                    case "form":
                    case "ul":
                    case "ol":
                        NewLine(text, open, false);
                        if (name == "li" && !closing)
                        {
                            text.Append("\u2022 ");
                        }
                        break;
                    case "td":
                    case "th":
                        if (!closing)
                        {
                            AppendText(text, " ");
                        }
                        break;
                    case "p":
                    case "h1":
                    case "h2":
                    case "h3":
                    case "h4":
                    case "h5":
                    case "h6":
                    case "table":
                    case "hr":
                    case "blockquote":
                    case "pre":
                        NewLine(text, open, true);
                        break;
                }
            }
            AppendText(text, html.Substring(last));
            if (open != null)
            {
                CloseLink(text, open, links);
            }
            string result = text.ToString().TrimEnd();
            for (int i = links.Count - 1; i >= 0; i--)
            {
                if (links[i].Start + links[i].Length > result.Length)
                {
                    links.RemoveAt(i);
                }
            }
            return result;
        }

        private static void AppendText(StringBuilder text, string raw)
        {
            string part = SpacePattern.Replace(WebUtility.HtmlDecode(raw), " ");
            if (part.Length == 0)
            {
                return;
            }
            if (part[0] == ' ' && (text.Length == 0 || text[text.Length - 1] == ' ' || text[text.Length - 1] == '\n'))
            {
                part = part.Substring(1);
            }
            text.Append(part);
        }

        private static void NewLine(StringBuilder text, PageLink open, bool paragraph)
        {
            int keep = open != null ? open.Start : 0;
            while (text.Length > keep && text[text.Length - 1] == ' ')
            {
                text.Length--;
            }
            if (text.Length == 0)
            {
                return;
            }
            if (text[text.Length - 1] != '\n')
            {
                text.Append('\n');
            }
            if (paragraph && (text.Length < 2 || text[text.Length - 2] != '\n'))
            {
                text.Append('\n');
            }
        }

        private static void CloseLink(StringBuilder text, PageLink link, List<PageLink> links)
        {
            if (text.Length == link.Start)
            {
                // A link without text (an image without alt text) is shown by its address.
                AppendText(text, "[" + link.Href + "]");
            }
            int end = text.Length;
            while (end > link.Start && text[end - 1] == ' ')
            {
                end--;
            }
            link.Length = end - link.Start;
            if (link.Length > 0)
            {
                links.Add(link);
            }
        }

        private static string Attribute(string attributes, string name)
        {
            Match match = Regex.Match(attributes, "\\b" + name + "\\s*=\\s*(?:\"([^\"]*)\"|'([^']*)'|([^\\s>]+))", RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                return null;
            }
            string value = match.Groups[1].Success ? match.Groups[1].Value : match.Groups[2].Success ? match.Groups[2].Value : match.Groups[3].Value;
            return WebUtility.HtmlDecode(value).Trim();
        }

        private void ShowPage(string text, List<PageLink> links)
        {
            this.view.Links.Clear();
            this.view.Text = text;
            this.view.Links.Clear();
            foreach (PageLink link in links)
            {
                this.view.Links.Add(link.Start, link.Length, link);
            }
            this.AutoScrollPosition = Point.Empty;
            UpdateScrolling();
            LayoutView();
        }

        private void UpdateScrolling()
        {
            this.AutoScroll = this.scrollBarsEnabled && !this.overflowHidden;
        }

        private void LayoutView()
        {
            if (this.view == null)
            {
                return;
            }
            int width = Math.Max(16, this.ClientSize.Width - 16);
            Size size = TextRenderer.MeasureText(this.view.Text.Length > 0 ? this.view.Text : " ", this.view.Font,
                new Size(width, int.MaxValue), TextFormatFlags.WordBreak | TextFormatFlags.TextBoxControl | TextFormatFlags.NoPrefix);
            this.view.SetBounds(8 + this.AutoScrollPosition.X, 8 + this.AutoScrollPosition.Y, width, size.Height + this.view.Font.Height);
        }

        protected override void OnClientSizeChanged(EventArgs e)
        {
            base.OnClientSizeChanged(e);
            LayoutView();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            LayoutView();
        }

        private void View_GotFocus(object sender, EventArgs e)
        {
            OnGotFocus(e);
        }

        private void View_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PageLink link = e.Link.LinkData as PageLink;
            if (link == null || e.Button != MouseButtons.Left)
            {
                return;
            }
            string href = link.Href;
            if (href.Length == 0 || href[0] == '#')
            {
                return;
            }
            if (href.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase))
            {
                if (href.IndexOf("window.close", StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    CancelEventHandler closing = this.WindowClosing;
                    if (closing != null)
                    {
                        closing(this, new CancelEventArgs());
                    }
                }
                return;
            }
            Uri target;
            bool resolved = this.url != null ? Uri.TryCreate(this.url, href, out target) : Uri.TryCreate(href, UriKind.Absolute, out target);
            if (!resolved)
            {
                return;
            }
            if (string.Equals(link.Target, "_blank", StringComparison.OrdinalIgnoreCase)
                || string.Equals(link.Target, "_new", StringComparison.OrdinalIgnoreCase))
            {
                WebBrowserNewWindow2EventArgs newWindow2 = new WebBrowserNewWindow2EventArgs(target);
                WebBrowserNewWindow2EventHandler handler2 = this.NewWindow2;
                if (handler2 != null)
                {
                    handler2(this, newWindow2);
                }
                if (newWindow2.Cancel)
                {
                    return;
                }
                CancelEventArgs newWindow = new CancelEventArgs();
                CancelEventHandler handler = this.NewWindow;
                if (handler != null)
                {
                    handler(this, newWindow);
                }
                if (newWindow.Cancel)
                {
                    return;
                }
                // Not refused: there is no second window, so the page opens here.
            }
            Navigate(target);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CancelFetch();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The page shown: Window.Error is the script-error event (never raised, no script runs);
        /// Body.Style = "overflow:hidden" turns the scroll bars off.
        /// </summary>
        public sealed class WebDocument
        {
            private readonly WebWindow window = new WebWindow();
            private readonly WebElement body;

            internal WebDocument(GWebBrowser owner)
            {
                this.body = new WebElement(owner);
            }

            public WebWindow Window
            {
                get { return this.window; }
            }

            public WebElement Body
            {
                get { return this.body; }
            }
        }

        public sealed class WebWindow
        {
            public event HtmlElementErrorEventHandler Error;
        }

        public sealed class WebElement
        {
            private readonly GWebBrowser owner;
            private string style = string.Empty;

            internal WebElement(GWebBrowser owner)
            {
                this.owner = owner;
            }

            public string Style
            {
                get { return this.style; }
                set
                {
                    this.style = value ?? string.Empty;
                    string compact = this.style.Replace(" ", string.Empty).ToLowerInvariant();
                    this.owner.overflowHidden = compact.Contains("overflow:hidden");
                    this.owner.UpdateScrolling();
                }
            }
        }

        private sealed class PageLink
        {
            public int Start;
            public int Length;
            public string Href;
            public string Target;
        }

        private sealed class Fetch
        {
            public int Id;
            public Uri Url;
            public int Redirects;
            public Uri Redirect;
            public bool Failed;
            public string Message;
            public string ContentType = string.Empty;
            public string Content;
        }
    }
}
