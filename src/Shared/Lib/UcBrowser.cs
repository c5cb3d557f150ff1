/*
 * Wraps a WebView2 control. InitDriver creates the browser core once, keeps it as Driver, opens a
 * page if one is given and then raises CallBack. Blocked URLs are kept per resource context in
 * Filters, so they can be set before the core exists.
 */
using Microsoft.Web.WebView2.Core;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin.Shared.Lib
{
    public class UcBrowser : UserControl
    {
        readonly Microsoft.Web.WebView2.WinForms.WebView2 WebView = new Microsoft.Web.WebView2.WinForms.WebView2 { Dock = DockStyle.Fill };
        readonly Dictionary<CoreWebView2WebResourceContext, string[]> Filters = new Dictionary<CoreWebView2WebResourceContext, string[]>();

        public CoreWebView2 Driver { get; private set; }
        public event EventHandler CallBack;

        public UcBrowser()
        {
            Controls.Add(WebView);
        }

        //requests of that context whose URL contains one of the urls are answered 403, in place of the urls given before
        public void InitFilterUrl(string[] urls, CoreWebView2WebResourceContext context)
        {
            // Without a core only the stored list changes, and InitDriver registers it later.
            if (Driver != null)
            {
                if (Filters.TryGetValue(context, out string[] old))
                    foreach (string url in old) Driver.RemoveWebResourceRequestedFilter(Pattern(url), context);
                foreach (string url in urls) Driver.AddWebResourceRequestedFilter(Pattern(url), context);
            }
            Filters[context] = urls;
        }

        /// <summary>
        /// E.g. "tracker" becomes "*tracker*", which matches any URL that contains it.
        /// </summary>
        static string Pattern(string url) => "*" + url + "*";

        public async Task InitDriver(string url)
        {
            if (Driver == null)
            {
                await WebView.EnsureCoreWebView2Async();
                CoreWebView2 core = WebView.CoreWebView2;
                // Only requests caught by a filter reach this handler, and each gets an empty 403
                // Forbidden response.
                core.WebResourceRequested += (s, e) => e.Response = core.Environment.CreateWebResourceResponse(null, 403, "Forbidden", "");
                foreach (var filter in Filters)
                    foreach (string blocked in filter.Value) core.AddWebResourceRequestedFilter(Pattern(blocked), filter.Key);
                Driver = core;
            }
            // CallBack is raised whether or not a page was opened, and after it has loaded.
            if (!string.IsNullOrEmpty(url))
                await Navigate(url);
            CallBack?.Invoke(this, EventArgs.Empty);
        }

        //ends when the page has loaded: true when it loaded without error
        public Task<bool> Navigate(string url)
        {
            var loaded = new TaskCompletionSource<bool>();
            EventHandler<CoreWebView2NavigationCompletedEventArgs> completed = null;
            completed = (s, e) =>
            {
                // The handler removes itself, so each call resolves its own task once. It is
                // attached before Navigate so that a completion raised early is not missed.
                Driver.NavigationCompleted -= completed;
                loaded.TrySetResult(e.IsSuccess);
            };
            Driver.NavigationCompleted += completed;
            Driver.Navigate(url);
            return loaded.Task;
        }
    }
}
