/*
 * Android renderer for JsWebView that lets page scripts call back into the app. When an element is
 * attached, it enables JavaScript and sets the chrome and view clients, building a native WebView
 * first if none exists. It then swaps the "jsBridge" interface from the old element to the new
 * one. Later changes to SourceHtml load that HTML into the control.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Runtime;
using Android.Webkit;
using MinuteApp.Droid.CustomRenderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using MinuteApp.Controls;
using Xamarin.Forms.Internals;

[assembly: ExportRenderer(typeof(JsWebView), typeof(JsWebViewRenderer))]
namespace MinuteApp.Droid.CustomRenderers
{
    public class JsWebViewRenderer : WebViewRenderer
    {
        /// <summary>
        /// Page scripts call invokeCSharpAction(data), which forwards to the object registered as
        /// "jsBridge"; that name must match the one used when adding and removing the interface
        /// below.
        /// </summary>
        const string JavaScriptFunction = "function invokeCSharpAction(data){jsBridge.invokeAction(data);}";
        Context _context;

        public JsWebViewRenderer(Context context) : base(context)
        {
            _context = context;
        }
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            var view = Element as JsWebView;

            // Only SourceHtml changes reload the page, and null HTML leaves the current page in
            // place. The base URL makes relative paths resolve inside the app's Player asset
            // folder.
            if (e.PropertyName.Equals("SourceHtml") && view != null && view.SourceHtml != null)
            {
                Control.LoadDataWithBaseURL("file:///android_asset/Player/", view.SourceHtml, "text/html", "UTF-8", null);
            }
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            base.OnElementChanged(e);
            if (Control != null)
            {
                Control.SetWebChromeClient(new WebChromeClient());
                Control.Settings.JavaScriptCanOpenWindowsAutomatically = true;
                Control.Settings.JavaScriptEnabled = true;
                Control.SetWebViewClient(new JavascriptWebViewClient($"javascript: {JavaScriptFunction}"));

            }
            else
            {
                // No native control exists yet, so one is built with the same settings as the
                // other branch and installed before the bridge steps below use Control.
                var nativeWebView = new Android.Webkit.WebView(_context);
                nativeWebView.Settings.JavaScriptCanOpenWindowsAutomatically = true;
                nativeWebView.Settings.JavaScriptEnabled = true;
                nativeWebView.SetWebChromeClient(new WebChromeClient());
                nativeWebView.SetWebViewClient(new JavascriptWebViewClient($"javascript: {JavaScriptFunction}"));
                SetNativeControl(nativeWebView);

            }
            // The old element's bridge is removed and cleaned up before a new one is registered
            // under the same name.
            if (e.OldElement != null)
            {
                Control.RemoveJavascriptInterface("jsBridge");
                (e.OldElement as JsWebView).Cleanup();
            }
            if (e.NewElement != null)
            {
                Control.AddJavascriptInterface(new JSBridge(e.NewElement as JsWebView), "jsBridge");
            }
        }
    }
}
