// Stand-in for Microsoft's WebView2 control, which needs Windows' Edge runtime: it loads a page's
// document over HTTP or from file://, lets a handler answer the requests its filters catch, and
// shows the address it holds. It runs no script and loads no sub-resources: no renderer is rebuilt.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2WebResourceContext { All, Document, Image }

    public class CoreWebView2WebResourceResponse
    {
        internal Stream Content;
        internal int StatusCode;
    }

    public class CoreWebView2Environment
    {
        /// <summary>
        /// The reason phrase and headers are dropped here, while the library puts them into the
        /// response.
        /// </summary>
        public CoreWebView2WebResourceResponse CreateWebResourceResponse(Stream content, int statusCode, string reasonPhrase, string headers)
            => new CoreWebView2WebResourceResponse { Content = content, StatusCode = statusCode };
    }

    public class CoreWebView2WebResourceRequestedEventArgs : EventArgs
    {
        public CoreWebView2WebResourceResponse Response { get; set; }
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        public bool IsSuccess { get; internal set; }
    }

    public class CoreWebView2
    {
        readonly List<KeyValuePair<string, CoreWebView2WebResourceContext>> filters = new List<KeyValuePair<string, CoreWebView2WebResourceContext>>();
        internal string DocumentHtml = "";

        public CoreWebView2Environment Environment { get; } = new CoreWebView2Environment();
        public string Source { get; private set; } = "about:blank";
        public event EventHandler<CoreWebView2WebResourceRequestedEventArgs> WebResourceRequested;
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        public void AddWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext context)
            => filters.Add(new KeyValuePair<string, CoreWebView2WebResourceContext>(uri, context));

        public void RemoveWebResourceRequestedFilter(string uri, CoreWebView2WebResourceContext context)
            => filters.Remove(new KeyValuePair<string, CoreWebView2WebResourceContext>(uri, context));

        /// <summary>
        /// Here the page is fetched synchronously and NavigationCompleted is raised before Navigate
        /// returns. In the real control Navigate returns at once and the event follows later.
        /// </summary>
        public void Navigate(string uri)
        {
            var request = new CoreWebView2WebResourceRequestedEventArgs();
            if (filters.Exists(f => f.Value != CoreWebView2WebResourceContext.Image
                && Regex.IsMatch(uri, "^" + Regex.Escape(f.Key).Replace(@"\*", ".*") + "$", RegexOptions.Singleline)))
                WebResourceRequested?.Invoke(this, request);
            bool success = true;
            string html;
            try
            {
                if (request.Response != null)
                {
                    html = request.Response.Content == null ? "" : new StreamReader(request.Response.Content).ReadToEnd();
                    success = request.Response.StatusCode / 100 == 2;
                }
                else
                {
                    using (var client = new WebClient { Encoding = Encoding.UTF8 })
                        html = client.DownloadString(uri);
                }
            }
            catch (Exception)
            {
                html = "";
                success = false;
            }
            Source = uri;
            DocumentHtml = html;
            NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs { IsSuccess = success });
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control
    {
        public CoreWebView2 CoreWebView2 { get; private set; }

        public Task EnsureCoreWebView2Async()
        {
            if (CoreWebView2 == null)
            {
                CoreWebView2 = new CoreWebView2();
                CoreWebView2.NavigationCompleted += (s, e) => Invalidate();
            }
            return Task.CompletedTask;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawString(CoreWebView2?.Source ?? "", Font, Brushes.Black, ClientRectangle);
        }
    }
}
