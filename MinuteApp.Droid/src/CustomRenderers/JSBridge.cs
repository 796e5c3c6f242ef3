using System;
using Android.Webkit;
using Java.Interop;
using MinuteApp.Controls;

namespace MinuteApp.Droid.CustomRenderers
{
    /// <summary>
    /// The object the page sees as jsBridge: hands what the page sends to its JsWebView. It holds the
    /// view weakly, so a page that outlives its view does not keep it alive.
    /// </summary>
    public class JSBridge : Java.Lang.Object
    {
        readonly WeakReference<JsWebView> _jsWebView;

        public JSBridge(JsWebView jsWebView)
        {
            _jsWebView = new WeakReference<JsWebView>(jsWebView);
        }

        [JavascriptInterface]
        [Export("invokeAction")]
        public void InvokeAction(string data)
        {
            if (_jsWebView.TryGetTarget(out var jsWebView))
            {
                jsWebView.InvokeAction(data);
            }
        }
    }
}
