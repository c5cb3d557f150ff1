/*
 * Runs XPath queries on the page the given core has loaded, creating a new DevTools context for
 * each call. Errors become an empty result and are logged to debug.log only when isLog is set, so
 * callers check for no elements or null instead of catching.
 */
using Microsoft.Web.WebView2.Core;
using System;
using System.Linq;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public static class WebView2Helper
    {
        //the elements the XPath selects on the current page; none when it is empty, invalid or matches nothing
        public static async Task<HtmlElement[]> FindElementsSafe(CoreWebView2 driver, string xpath, bool isLog)
        {
            try
            {
                if (!string.IsNullOrEmpty(xpath))
                    return await (await driver.CreateDevToolsContextAsync()).XPathAsync(xpath);
            }
            catch (Exception ex)
            {
                if (isLog) App.Debug($"FindElementsSafe {xpath}: {ex.Message}", "Error");
            }
            return new HtmlElement[0];
        }

        public static async Task<HtmlElement> FindElementSafe(CoreWebView2 driver, string xpath, bool isLog)
        {
            return (await FindElementsSafe(driver, xpath, isLog)).FirstOrDefault();
        }
    }
}
