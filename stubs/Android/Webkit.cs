// Stand-in for Mono.Android's Android.Webkit: a web view that keeps the page it loaded and the objects exposed
// to that page. No script engine runs here; the screen's `js` command calls the exposed objects as the page would.
using System;
using System.Collections.Generic;
using Android.Content;

namespace Android.Webkit
{
    /// <summary>
    /// Marks a method that a page may call on an object added with AddJavascriptInterface.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute
    {
    }

    /// <summary>
    /// The renderer passes no callback, so nothing here calls one.
    /// </summary>
    public interface IValueCallback
    {
    }

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
        public bool JavaScriptCanOpenWindowsAutomatically { get; set; }
    }

    public class WebChromeClient : Java.Lang.Object
    {
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageFinished(WebView view, string url)
        {
        }
    }

    public class WebView : Java.Lang.Object
    {
        private readonly Dictionary<string, Java.Lang.Object> _javascriptInterfaces = new Dictionary<string, Java.Lang.Object>();
        private readonly List<string> _evaluatedScripts = new List<string>();
        private WebViewClient _webViewClient;

        public WebView(Context context)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();

        /// <summary>
        /// The HTML of the loaded page, or null before any page loaded.
        /// </summary>
        internal string Data { get; private set; }

        internal IReadOnlyList<string> EvaluatedScripts => _evaluatedScripts;

        public void SetWebChromeClient(WebChromeClient client)
        {
        }

        public void SetWebViewClient(WebViewClient client)
        {
            _webViewClient = client;
        }

        /// <summary>
        /// Loads the page at once and tells the client that it finished.
        /// </summary>
        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            Data = data;
            _evaluatedScripts.Clear();
            _webViewClient?.OnPageFinished(this, baseUrl);
        }

        public void EvaluateJavascript(string script, IValueCallback resultCallback)
        {
            _evaluatedScripts.Add(script);
        }

        public void AddJavascriptInterface(Java.Lang.Object obj, string name)
        {
            _javascriptInterfaces[name] = obj;
        }

        public void RemoveJavascriptInterface(string name)
        {
            _javascriptInterfaces.Remove(name);
        }

        internal Java.Lang.Object GetJavascriptInterface(string name)
        {
            _javascriptInterfaces.TryGetValue(name, out var obj);
            return obj;
        }
    }
}
