// Stand-in for Prism.Forms (navigation): only the members MinuteApp calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.AppModel;
using Prism.Ioc;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Prism.Navigation
{
    public interface INavigationParameters : IEnumerable<KeyValuePair<string, object>>
    {
        void Add(string key, object value);

        bool ContainsKey(string key);

        /// <summary>The value stored under the key, or null when there is none.</summary>
        object this[string key] { get; }
    }

    public class NavigationParameters : INavigationParameters
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public void Add(string key, object value) => _values.Add(key, value);

        public bool ContainsKey(string key) => _values.ContainsKey(key);

        public object this[string key] => _values.TryGetValue(key, out var value) ? value : null;

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => _values.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public interface INavigationResult
    {
        bool Success { get; }

        Exception Exception { get; }
    }

    internal class NavigationResult : INavigationResult
    {
        public NavigationResult(Exception exception = null)
        {
            Success = exception == null;
            Exception = exception;
        }

        public bool Success { get; }

        public Exception Exception { get; }
    }

    /// <summary>
    /// Failures come back as a result with Success false and the Exception; these methods do not throw.
    /// </summary>
    public interface INavigationService
    {
        Task<INavigationResult> GoBackAsync();

        Task<INavigationResult> NavigateAsync(string name);

        Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters);
    }

    public interface INavigatingAware
    {
        void OnNavigatingTo(INavigationParameters parameters);
    }

    public interface INavigatedAware
    {
        void OnNavigatedFrom(INavigationParameters parameters);

        void OnNavigatedTo(INavigationParameters parameters);
    }

    public interface INavigationAware : INavigatedAware, INavigatingAware
    {
    }

    public interface IDestructible
    {
        void Destroy();
    }

    public interface IConfirmNavigation
    {
        bool CanNavigate(INavigationParameters parameters);
    }

    public interface IConfirmNavigationAsync
    {
        Task<bool> CanNavigateAsync(INavigationParameters parameters);
    }

    /// <summary>
    /// The one app-wide navigation service, acting on the application's MainPage and the popup stack.
    /// A name starting with "/" replaces MainPage ("/Navigation/HomePage": the NavigationPage registered as
    /// "Navigation" with HomePage as its root); any other name is a popup pushed on the popup stack, a page
    /// pushed on the NavigationPage that is MainPage, or else the new MainPage.
    /// </summary>
    internal class PageNavigationService : INavigationService
    {
        private readonly Application _application;
        private readonly UnityContainerExtension _container;
        /// <summary>The page this service is popping, whose Popped event it handles itself.</summary>
        private Page _popping;

        public PageNavigationService(Application application, UnityContainerExtension container)
        {
            _application = application;
            _container = container;
        }

        /// <summary>
        /// The page on top: the top popup if any, else the NavigationPage's current page, else MainPage.
        /// </summary>
        internal static Page GetCurrentPage(Application application)
        {
            var popups = PopupNavigation.Instance.PopupStack;
            if (popups.Count > 0) return popups[popups.Count - 1];
            return application.MainPage is NavigationPage navigationPage ? navigationPage.CurrentPage : application.MainPage;
        }

        public Task<INavigationResult> NavigateAsync(string name) => NavigateAsync(name, null);

        public async Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters)
        {
            try
            {
                parameters = parameters ?? new NavigationParameters();
                var from = GetCurrentPage(_application);
                if (!await CanNavigateAsync(from, parameters))
                    return new NavigationResult(new InvalidOperationException($"The current page refused the navigation to '{name}'."));

                var absolute = name.StartsWith("/");
                var pages = name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(CreatePage).ToList();
                foreach (var page in pages)
                    Invoke<INavigatingAware>(page, aware => aware.OnNavigatingTo(parameters));

                // The first page becomes MainPage when the name is absolute, or when it is not a popup
                // and MainPage is not a NavigationPage to push it on; the rest are pushed.
                Page root = null;
                if (absolute || !(pages[0] is PopupPage || _application.MainPage is NavigationPage))
                    root = pages[0];
                foreach (var page in pages.Skip(root == null ? 0 : 1))
                {
                    if (page is PopupPage popup) await PopupNavigation.Instance.PushAsync(popup);
                    else await ((NavigationPage)(root ?? _application.MainPage)).PushAsync(page);
                }

                var replaced = root == null ? null : _application.MainPage;
                if (root != null) _application.MainPage = root;

                if (from != null) Invoke<INavigatedAware>(from, aware => aware.OnNavigatedFrom(parameters));
                if (replaced != null) Destroy(replaced);
                foreach (var page in pages)
                    Invoke<INavigatedAware>(page, aware => aware.OnNavigatedTo(parameters));
                return new NavigationResult();
            }
            catch (Exception ex)
            {
                return new NavigationResult(ex);
            }
        }

        /// <summary>
        /// Pops the top popup, else the current page of the NavigationPage that is MainPage.
        /// </summary>
        public async Task<INavigationResult> GoBackAsync()
        {
            try
            {
                var parameters = new NavigationParameters();
                var page = GetCurrentPage(_application);
                var navigationPage = _application.MainPage as NavigationPage;
                if (!(page is PopupPage) && (navigationPage == null || navigationPage.Navigation.NavigationStack.Count < 2))
                    return new NavigationResult(new InvalidOperationException("There is no page to go back from."));
                if (!await CanNavigateAsync(page, parameters))
                    return new NavigationResult(new InvalidOperationException("The current page refused to go back."));

                if (page is PopupPage)
                {
                    await PopupNavigation.Instance.PopAsync();
                }
                else
                {
                    _popping = page;
                    try
                    {
                        await navigationPage.PopAsync();
                    }
                    finally
                    {
                        _popping = null;
                    }
                }

                Invoke<INavigatedAware>(page, aware => aware.OnNavigatedFrom(parameters));
                var current = GetCurrentPage(_application);
                if (current != null) Invoke<INavigatedAware>(current, aware => aware.OnNavigatedTo(parameters));
                Destroy(page);
                return new NavigationResult();
            }
            catch (Exception ex)
            {
                return new NavigationResult(ex);
            }
        }

        /// <summary>
        /// A pop that this service did not do (the device's back button) still reaches the view models.
        /// </summary>
        private void OnPopped(object sender, NavigationEventArgs e)
        {
            if (e.Page == _popping) return;
            var parameters = new NavigationParameters();
            Invoke<INavigatedAware>(e.Page, aware => aware.OnNavigatedFrom(parameters));
            Invoke<INavigatedAware>(((NavigationPage)sender).CurrentPage, aware => aware.OnNavigatedTo(parameters));
            Destroy(e.Page);
        }

        /// <summary>
        /// A page with a parameterless constructor is created directly (a NavigationPage must not get a
        /// root page from the container); any other page comes from the container. A registered view model
        /// is resolved from the container and becomes the BindingContext.
        /// </summary>
        private Page CreatePage(string name)
        {
            var (viewType, viewModelType) = _container.Pages[name];
            var page = (Page)(viewType.GetConstructor(Type.EmptyTypes) != null
                ? Activator.CreateInstance(viewType)
                : _container.Resolve(viewType));
            if (viewModelType != null) page.BindingContext = _container.Resolve(viewModelType);
            page.Appearing += (s, e) => Invoke<IPageLifecycleAware>(page, aware => aware.OnAppearing());
            page.Disappearing += (s, e) => Invoke<IPageLifecycleAware>(page, aware => aware.OnDisappearing());
            if (page is NavigationPage navigationPage) navigationPage.Popped += OnPopped;
            return page;
        }

        /// <summary>
        /// Destroys a page that left the app (a NavigationPage's stack first, top down) and detaches its view model.
        /// </summary>
        private static void Destroy(Page page)
        {
            if (page is NavigationPage navigationPage)
            {
                foreach (var child in navigationPage.Navigation.NavigationStack.Reverse())
                    Destroy(child);
            }
            Invoke<IDestructible>(page, destructible => destructible.Destroy());
            page.BindingContext = null;
        }

        /// <summary>
        /// Both the page and its view model answer, if they implement the interface.
        /// </summary>
        private static async Task<bool> CanNavigateAsync(Page page, INavigationParameters parameters)
        {
            foreach (var target in new object[] { page, page?.BindingContext })
            {
                if (target is IConfirmNavigationAsync confirmAsync)
                {
                    if (!await confirmAsync.CanNavigateAsync(parameters)) return false;
                }
                else if (target is IConfirmNavigation confirm && !confirm.CanNavigate(parameters))
                {
                    return false;
                }
            }
            return true;
        }

        private static void Invoke<T>(Page page, Action<T> action) where T : class
        {
            if (page is T view) action(view);
            if (page.BindingContext is T viewModel) action(viewModel);
        }
    }
}
