/*
 * Backs the settings page: it shows the signed-in user's profile or a "Guest" placeholder and
 * exposes two notification switches. Each switch reads and writes Settings.Current directly. Its
 * commands open the name and email edit popups, the terms and privacy pages, go back, or log out.
 * Edits are allowed only for non-guests: the edit commands check IsGuest, and EnableEdit is
 * cleared whenever no real profile is loaded. Logging out is signalled through the event
 * aggregator instead of being handled here.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MinuteApp.Core;
using MinuteApp.Events;
using MinuteApp.Models;
using MinuteApp.Services.Logger;
using Plugin.Connectivity;
using Prism.Events;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace MinuteApp.ViewModels
{
    public class SettingsPageViewModel : ViewModelBase
    {
        /// <summary>
        /// Profile shown on the page; it is either loaded from the repository or the placeholder
        /// built by GetGuestUser.
        /// </summary>
        private User _userProfile;
        private bool _editNameVisibility;
        private bool _editEmailVisibility;
        private bool _enableEdit;
        private ICommand _editUserNameCommand;
        private ICommand _editEmailCommand;
        private ICommand _tandCCommand;
        private ICommand _policyCommand;
        private ICommand _backCommand;
        private ICommand _logOutCommand;
        private readonly Repository _repository;
        private readonly IEventAggregator _eventAggregator;
        
        public SettingsPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService,IUserDialogs userDialogs, IDeviceService deviceService, ILogger logger, IEventAggregator eventAggregator, Repository repo) : base(navigationService, pageDialogService, deviceService, userDialogs, logger)
        {
            _repository = repo;
            _eventAggregator = eventAggregator;
            Title = "Settings";
            // The edit commands are disabled for guests through their CanExecute predicates, in
            // addition to EnableEdit.
            EditUserNameCommand = CommandFactory.GetCommand(EditUserNameCommandHandler, () => !Settings.Current.IsGuest);
            EditEmailCommand = CommandFactory.GetCommand(EditEmailCommandHandler, () => !Settings.Current.IsGuest);
            TandCCommand = CommandFactory.GetCommand(OpenTC);
            PolicyCommand = CommandFactory.GetCommand(OpenPrivacyPolicy);
            BackCommand = CommandFactory.GetCommand(BackCommandHandler);
            LogOutCommand = CommandFactory.GetCommand(LogOutCommandHandler);
           
        }

        public User UserProfile
        {
            get => _userProfile;
            set {
                if (Equals(_userProfile, value))
                {
                    return;
                }
                _userProfile = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Has no backing field; the value lives in Settings.Current, so a change persists beyond
        /// this view model.
        /// </summary>
        public bool NotificationActive
        {
            get => Settings.Current.PushNotification;
            set {
                if(NotificationActive == value)
                {
                    return;
                }
                Settings.Current.PushNotification = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Another pass-through to Settings.Current; its equality check compares against the stored
        /// setting, not a local copy.
        /// </summary>
        public bool DonwloadNotificatoinActive
        {
            get => Settings.Current.FilmDownloadNotification;
            set {
                if(DonwloadNotificatoinActive == value)
                {
                    return;
                }
                Settings.Current.FilmDownloadNotification = value;
                OnPropertyChanged();
            }
        }

        public bool EditNameVisibility
        {
            get => _editNameVisibility;
            set {

                if (_editNameVisibility == value)
                {
                    return;
                }
                _editNameVisibility = value;
                OnPropertyChanged();
            }
        }

        public bool EditEmailVisibility
        {
            get => _editEmailVisibility;
            set {
                if (_editEmailVisibility == value)
                {
                    return;
                }
                _editEmailVisibility = value;
                OnPropertyChanged();
            }
        }

        public bool EnableEdit
        {
            get => _enableEdit;
            set {
                if(_enableEdit == value)
                {
                    return;
                }
                _enableEdit = value;
                OnPropertyChanged();
            }
        }

        public ICommand EditUserNameCommand { get => _editUserNameCommand; set {
                if (Equals(_editUserNameCommand, value))
                {
                    return;
                }
                _editUserNameCommand = value;
                OnPropertyChanged();
            } }

        public ICommand EditEmailCommand { get => _editEmailCommand; set {
                if (Equals(_editEmailCommand, value))
                {
                    return;
                }
                _editEmailCommand = value;
                OnPropertyChanged();
            } }

        public ICommand TandCCommand { get => _tandCCommand; set {
                if (Equals(_tandCCommand, value))
                {
                    return;
                }
                _tandCCommand = value;
                OnPropertyChanged();
            } }

        public ICommand PolicyCommand { get => _policyCommand; set {
                if (Equals(_policyCommand, value))
                {
                    return;
                }
                _policyCommand = value;
                OnPropertyChanged();
            } }

        public ICommand BackCommand { get => _backCommand; set {
                if (Equals(_backCommand, value))
                {
                    return;
                }
                _backCommand = value;
                OnPropertyChanged();
            } }

        public ICommand LogOutCommand { get => _logOutCommand; set {
                if (Equals(_logOutCommand, value))
                {
                    return;
                }
                _logOutCommand = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Runs on every visit. It hides both edit sections first, then loads the profile for the
        /// user id from ClaimsHelper.
        /// </summary>
        public override async void OnNavigatingTo(INavigationParameters parameters)
        {
            EditEmailVisibility = false;
            EditNameVisibility = false;
            if (!Settings.Current.IsGuest)
            {
                EnableEdit = true;
                UserProfile = await _repository.GetProfile(ClaimsHelper.GetUserId());
                // A signed-in user with no stored profile is shown the guest placeholder and
                // cannot edit.
                if(UserProfile == null)
                {
                    EnableEdit = false;
                    GetGuestUser();
                }
            }
            else
            {
                EnableEdit = false;
               
                GetGuestUser();
                
            }
        }
        
        /// <summary>
        /// Handles the editing of the user
        /// </summary>
        /// <returns>task</returns>
        private async Task EditUserNameCommandHandler()
        { 
            // The current UserProfile object is passed to the popup under "user".
            if (CrossConnectivity.Current.IsConnected)
            {
                var param = new NavigationParameters
                {
                    { "user", UserProfile}
                };

                await NavigateAsync("NamePopupView", param);
            }
            else
            {
                ToastError("There is no connection.");
            }
           
        }

        /// <summary>
        /// Handles the editing of the email
        /// </summary>
        /// <returns>Task</returns>
        private async Task EditEmailCommandHandler()
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                var param = new NavigationParameters
                {
                    { "user", UserProfile}
                };

                await NavigateAsync("EmailPopupView",param);
            }
            else
            {
                ToastError("There is no connection.");
            }
           
        }

        /// <summary>
        /// handles the opening of the terms and conditions
        /// </summary>
        /// <returns>task</returns>

        private async Task OpenTC()
        {
            await NavigateAsync("TermsPage");
        }

        /// <summary>
        /// Handles the opening of the privacy policy
        /// </summary>
        private async Task OpenPrivacyPolicy()
        {
            // Reuses TermsPage; the "privacy" type makes that page load the privacy policy instead
            // of the terms.
            var param = new NavigationParameters
            {
                { "type", "privacy" }
            };

            await NavigateAsync("TermsPage", param);
        }
        

        /// <summary>
        /// Handles the navigation back from the page.
        /// </summary>
        private async Task BackCommandHandler()
        {
            await GoBackAsync();
        }

        /// <summary>
        /// Handles the log out of the application.
        /// </summary>
        /// <returns>Task</returns>
        private Task LogOutCommandHandler()
        {
            // Publishes the same LoginEvent(true) that the guest download prompt uses; what
            // logging out does is left to the event's subscribers.
            _eventAggregator.GetEvent<LoginEvent>().Publish(true);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Creates a User only when none is loaded. An existing profile has its name and email
        /// overwritten in place, so the UserProfile setter is not involved.
        /// </summary>
        private User GetGuestUser()
        {
            if(UserProfile == null)
            {
                UserProfile = new User();
            }
            UserProfile.UserFirstName = "Guest";
            UserProfile.Email = "email not set";
            return UserProfile;
        }
    }
}
