// Stand-in for Xamarin.Forms.Platform.Android: Forms.Init, the activity that shows the app, the ExportRenderer
// attribute and the web view renderer, with only the members MinuteApp.Droid calls.
using System;
using System.ComponentModel;
using System.Reflection;
using Android.Content;
using Android.OS;
using AndroidStandIn;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }

    public static class Forms
    {
        /// <summary>
        /// The activity that called Init; renderers are created with it.
        /// </summary>
        internal static Context Context { get; private set; }

        /// <summary>
        /// Installs the platform services (the main thread, timers, opened links), the system resources
        /// and the renderers exported by the loaded assemblies.
        /// </summary>
        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            Device.PlatformServices = new PlatformServices(MainLoop.Current);
            // Animations tick on the main loop of these services, not on one an earlier Init installed.
            Ticker.SetDefault(null);
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }

        public TElement NewElement { get; }
    }

    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        private Application _application;
        private Page _mainPage;
        private Page _currentPage;

        /// <summary>
        /// Makes the application current and shows its main page, and each main page that replaces it.
        /// </summary>
        protected void LoadApplication(Application application)
        {
            Application.SetCurrentApplication(application);
            _application = application;
            application.PropertyChanged += OnApplicationPropertyChanged;
            ShowMainPage();
        }

        protected override void OnStart()
        {
            base.OnStart();
            _application?.SendStart();
        }

        private void OnApplicationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Application.MainPage))
                ShowMainPage();
        }

        /// <summary>
        /// The page shown disappears and the new one appears; a navigation page shows its current page.
        /// </summary>
        private void ShowMainPage()
        {
            if (_mainPage == _application.MainPage)
                return;
            if (_mainPage is NavigationPage oldNavigationPage)
            {
                oldNavigationPage.Pushed -= OnNavigated;
                oldNavigationPage.Popped -= OnNavigated;
                oldNavigationPage.PoppedToRoot -= OnNavigated;
            }
            _mainPage?.SendDisappearing();
            _mainPage = _application.MainPage;
            if (_mainPage is NavigationPage navigationPage)
            {
                navigationPage.Pushed += OnNavigated;
                navigationPage.Popped += OnNavigated;
                navigationPage.PoppedToRoot += OnNavigated;
            }
            if (_mainPage == null)
                return;
            _mainPage.IsPlatformEnabled = true;
            _currentPage = CurrentPage();
            _currentPage.IsPlatformEnabled = true;
            _mainPage.SendAppearing();
        }

        /// <summary>
        /// After a push or pop the page that was shown disappears and the navigation page's current page appears.
        /// </summary>
        private void OnNavigated(object sender, NavigationEventArgs e)
        {
            var page = CurrentPage();
            if (page == _currentPage)
                return;
            _currentPage?.SendDisappearing();
            _currentPage = page;
            _currentPage.IsPlatformEnabled = true;
            _currentPage.SendAppearing();
        }

        private Page CurrentPage()
        {
            return _mainPage is NavigationPage navigationPage ? navigationPage.CurrentPage ?? _mainPage : _mainPage;
        }
    }

    /// <summary>
    /// Renders a Xamarin.Forms WebView with an Android WebView. The screen attaches one to each web view it shows.
    /// </summary>
    public class WebViewRenderer
    {
        public WebViewRenderer(Context context)
        {
        }

        public WebView Element { get; private set; }

        public global::Android.Webkit.WebView Control { get; private set; }

        protected void SetNativeControl(global::Android.Webkit.WebView control)
        {
            Control = control;
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
        }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Attaches the renderer to its element. Properties of the element's own type that were set before
        /// it was shown are reported as changed, as they would have been to a renderer attached at creation.
        /// </summary>
        internal void SetElement(WebView element)
        {
            Element = element;
            OnElementChanged(new ElementChangedEventArgs<WebView>(null, element));
            element.PropertyChanged += (sender, e) => OnElementPropertyChanged(sender, e);
            for (var type = element.GetType(); type != typeof(WebView); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly))
                {
                    if (field.GetValue(null) is BindableProperty property && element.IsSet(property))
                        OnElementPropertyChanged(element, new PropertyChangedEventArgs(property.PropertyName));
                }
            }
        }
    }
}
