/*
 * A WebView that carries an HTML string as a bindable property and holds one string callback that
 * other code can trigger.
 */
using System;
using Xamarin.Forms;

namespace MinuteApp.Controls
{
    public class JsWebView: WebView
    {
        public JsWebView()
        {
            
        }

        public static readonly BindableProperty SourceHtmlProperty = BindableProperty.Create(nameof(SourceHtml), typeof(string), typeof(JsWebView), null, BindingMode.TwoWay);
        public string SourceHtml
        {
            set
            {
                if (string.Equals(SourceHtml, value, StringComparison.Ordinal))
                    return;

                SetValue(SourceHtmlProperty, value);
                OnPropertyChanged(nameof(SourceHtml));
            }

            get => (string)GetValue(SourceHtmlProperty);
        }

        /// <summary>
        /// Only one callback is held. RegisterAction replaces any earlier one and Cleanup drops it.
        /// </summary>
        private Action<string> _action;

        public void RegisterAction(Action<string> callback)
        {
            _action = callback;
        }

        public void Cleanup()
        {
            _action = null;
        }

        public void InvokeAction(string data)
        {
            // Calls made before registration, after Cleanup, or with null data are ignored.
            if (_action == null || data == null)
            {
                return;
            }

            _action.Invoke(data);
        }
    }
}
