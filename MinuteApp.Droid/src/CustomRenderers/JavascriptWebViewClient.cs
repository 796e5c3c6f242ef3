using Android.Webkit;

namespace MinuteApp.Droid.CustomRenderers
{
    /// <summary>
    /// Runs the given script in each page once it has finished loading.
    /// </summary>
    public class JavascriptWebViewClient : WebViewClient
    {
        readonly string _javascript;

        public JavascriptWebViewClient(string javascript)
        {
            _javascript = javascript;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            view.EvaluateJavascript(_javascript, null);
        }
    }
}
