namespace MinuteApp.ViewModels
{
    using Acr.UserDialogs;
    using MinuteApp.Services.Logger;
    using MvvmHelpers;
    using Prism;
    using Prism.AppModel;
    using Prism.Navigation;
    using Prism.Services;
    using System;
    using System.Threading.Tasks;
    using Xamarin.Forms;
    using Color = System.Drawing.Color;

    /// <summary>
    /// Shared base for screen logic: change-notifying properties, navigation that logs failures,
    /// red and green toasts, and empty Prism lifecycle hooks for overrides.
    /// </summary>
    public class ViewModelBase : ObservableObject, IActiveAware, INavigationAware, INavigatedAware, INavigatingAware, IDestructible,
                                 IConfirmNavigation, IConfirmNavigationAsync, IApplicationLifecycleAware, IPageLifecycleAware

    {
        private string title;
        private bool isBusy;
        /// <summary>
        /// Stored separately from IsBusy and not updated when IsBusy changes, so callers set both.
        /// </summary>
        private bool _isNotBusy;
        private bool _canLoadMore;
        protected readonly IUserDialogs _userDialogs;
        protected readonly ILogger _logger;

        public string Title
        {
            get { return title; }
            set
            {
                if (string.Equals(title, value, StringComparison.Ordinal)) return;

                title = value;
                OnPropertyChanged();
            }
        }

        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                if (isBusy == value)
                    return;

                isBusy = value;
                OnPropertyChanged();
            }
        }

        public bool IsNotBusy
        {
            get => _isNotBusy;
            set
            {
                if (_isNotBusy == value)
                    return;

                _isNotBusy = value;
                OnPropertyChanged();
            }
        }

        public bool CanLoadMore
        {
            get => _canLoadMore;
            set
            {
                if (_canLoadMore == value)
                    return;

                _canLoadMore = value;
                OnPropertyChanged();
            }
        }

        protected IPageDialogService _pageDialogService { get; }

        protected IDeviceService _deviceService { get; }

        protected INavigationService _navigationService { get; }

        public ViewModelBase(INavigationService navigationService,
                             IPageDialogService pageDialogService,
                             IDeviceService deviceService,
                             IUserDialogs userDialogs,
                             ILogger logger)
        {
            _userDialogs = userDialogs;
            _logger = logger;
            _pageDialogService = pageDialogService;
            _deviceService = deviceService;
            _navigationService = navigationService;
        }

        /// <summary>
        /// Failed navigation is logged rather than thrown; callers inspect the returned result.
        /// </summary>
        public async Task<INavigationResult> GoBackAsync()
        {
            var result = await _navigationService.GoBackAsync();
            if (result.Success == false) _logger.Error(result.Exception);
            return result;
        }

        public async Task<INavigationResult> NavigateAsync(string name)
        {
            var result = await _navigationService.NavigateAsync(name);
            if (result.Success == false) _logger.Error(result.Exception);
            return result;
        }

        public async Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters)
        {
            var result = await _navigationService.NavigateAsync(name, parameters);
            if (result.Success == false) _logger.Error(result.Exception);
            return result;
        }

        public void ToastNoInternet()
        {
            // Marshalled to the main thread so it can be called from background tasks.
            Device.BeginInvokeOnMainThread(() =>
            {
                _userDialogs.Toast(new ToastConfig("No internet connection detected. Please connect to a Wi-Fi or enable Mobile data.")
                {
                    BackgroundColor = Color.Red,
                    MessageTextColor = Color.White,
                    Position = ToastPosition.Bottom

                });
            });
        }

        public void ToastError(string message)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                _userDialogs.Toast(new ToastConfig(message)
                {
                    BackgroundColor = Color.Red,
                    MessageTextColor = Color.White,
                    Position = ToastPosition.Bottom
                });
            });
        }

        /// <summary>
        /// Unlike the error toasts this does not switch to the main thread, so call it from the UI
        /// thread.
        /// </summary>
        public void ToastSuccess(string message)
        {
            _userDialogs.Toast(new ToastConfig(message)
            {
                BackgroundColor = Color.Green,
                MessageTextColor = Color.White,
                Position = ToastPosition.Bottom
            });
        }


        bool _isActive;

        public bool IsActive
        {
            get => _isActive;
            set
            {
                if (_isActive == value) return;
                _isActive = value;
                // Subscribers and the OnIsActive/OnIsNotActive hooks run before the property
                // change notification.
                OnIsActiveChanged();
                OnPropertyChanged();
            }
        }

        public event EventHandler IsActiveChanged;

        void OnIsActiveChanged()
        {
            IsActiveChanged?.Invoke(this, System.EventArgs.Empty);
            if (IsActive) OnIsActive();
            else OnIsNotActive();
        }

        /// <summary>
        /// Executes when the IsActive property is set to true
        /// </summary>
        protected virtual void OnIsActive() { }

        /// <summary>
        /// Executes when the IsActive property is set to false
        /// </summary>
        protected virtual void OnIsNotActive() { }

        /// <summary>
        /// Method that gets called when a navigation is to occur.
        /// </summary>
        /// <param name="parameters">The navigation parameters</param>
        public virtual void OnNavigatingTo(INavigationParameters parameters) { }

        /// <summary>
        /// Method that gets called on the target when the navigation has completed (e.g. after NavigationPage.OnPop())
        /// </summary>
        /// <param name="parameters">The navigation parameters</param>
        public virtual void OnNavigatedTo(INavigationParameters parameters) { }

        /// <summary>
        /// Method that gets called on the source when the navigation has completed (e.g. after NavigationPage.OnPushed())
        /// </summary>
        /// <param name="parameters">The navigation parameters</param>
        public virtual void OnNavigatedFrom(INavigationParameters parameters) { }

        /// <summary>
        /// Called before the PageViewModel is destroyed.
        /// </summary>
        public virtual void Destroy() { }

        /// <summary>
        /// Indicates if navigation is permitted on the ViewModel
        /// </summary>
        /// <param name="parameters">The navigation parameters</param>
        /// <returns>True to allow navigation to proceed, false otherwise.</returns>
        public virtual bool CanNavigate(INavigationParameters parameters) => true;
        /// <summary>
        /// Defaults to the synchronous CanNavigate result, so overriding CanNavigate alone affects
        /// both checks.
        /// </summary>
        public virtual Task<bool> CanNavigateAsync(INavigationParameters parameters) => Task.FromResult(CanNavigate(parameters));

        /// <summary>
        /// Called when the app returns from a sleeping state
        /// </summary>
        public virtual void OnResume() { }

        /// <summary>
        /// Called when the app goes into a sleeping state
        /// </summary>
        public virtual void OnSleep() { }

        /// <summary>
        /// Invoked from Page View Controller.
        /// This happens when the page is appearing/displaying 
        /// on screen. This signifies that the view state is in the 
        /// process of changing to onscreen from not on screen.
        /// Due to nuances this method may be called multiple times.
        /// </summary>
        public virtual void OnAppearing() { }

        /// <summary>
        /// Invoked from Page View Controller.
        /// This happens when the page is no longer displaying 
        /// on screen. This signifies that the view state is in the 
        /// process of changing from onscreen to not on screen.
        /// Due to nuances this method may be called multiple times.
        /// </summary>
        public virtual void OnDisappearing() { }

    }
}
