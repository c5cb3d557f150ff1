// Stand-in for WebView2.DevTools.Dom, which no package registry serves: XPath over the document the
// WebView2 stand-in loaded, parsed with HtmlAgilityPack. It runs no script.
using System.Linq;
using System.Threading.Tasks;
using HtmlAgilityPack;
using Microsoft.Web.WebView2.Core;

namespace WebView2.DevTools.Dom
{
    public static class CoreWebView2Extensions
    {
        public static Task<WebView2DevToolsContext> CreateDevToolsContextAsync(this CoreWebView2 coreWebView2)
        {
            var document = new HtmlDocument();
            document.LoadHtml(coreWebView2.DocumentHtml);
            return Task.FromResult(new WebView2DevToolsContext(document.DocumentNode));
        }
    }

    public class WebView2DevToolsContext
    {
        readonly HtmlNode root;

        internal WebView2DevToolsContext(HtmlNode root)
        {
            this.root = root;
        }

        public Task<HtmlElement[]> XPathAsync(string expression) => HtmlElement.Select(root, expression);
    }

    public class HtmlElement
    {
        readonly HtmlNode node;

        internal HtmlElement(HtmlNode node)
        {
            this.node = node;
        }

        internal static Task<HtmlElement[]> Select(HtmlNode node, string expression)
            => Task.FromResult((node.SelectNodes(expression) ?? Enumerable.Empty<HtmlNode>()).Select(n => new HtmlElement(n)).ToArray());

        public Task<HtmlElement[]> XPathAsync(string expression) => Select(node, expression);

        public Task<string> GetInnerTextAsync() => Task.FromResult(HtmlEntity.DeEntitize(node.InnerText).Trim());

        public Task<string> GetAttributeAsync(string name) => Task.FromResult(HtmlEntity.DeEntitize(node.GetAttributeValue(name, null)));

        // No script runs here: nothing happens.
        public Task EvaluateFunctionAsync(string functionDeclaration, params object[] args) => Task.CompletedTask;

        /// <summary>
        /// Gives default(T) here without running the function; the library evaluates it in the page
        /// and returns its result.
        /// </summary>
        public Task<T> EvaluateFunctionAsync<T>(string functionDeclaration, params object[] args) => Task.FromResult(default(T));
    }
}
