/*
 * Backs a popup that edits a user's email. OnNavigatedTo copies the email from a "user" navigation
 * parameter into Email, and the view binds to Email and edits it. Save writes Email back onto that
 * same User, passes the User to the repository and closes the popup. Cancel closes the popup
 * without touching the User, so any edit to Email is dropped. UserProfile is the state shared
 * between arriving and saving.
 */
namespace MinuteApp.ViewModels.PopupViews
{
    using Acr.UserDialogs;
    using MinuteApp.Core;
    using MinuteApp.Models;
    using MinuteApp.Services.Logger;
    using Prism.Navigation;
    using Prism.Services;
    using Rg.Plugins.Popup.Services;
    using System;
    using System.Threading.Tasks;
    using System.Windows.Input;

    public class EmailPopupViewModel : ViewModelBase
    {
        private readonly Repository _repository;
        private String _email;
        private User _user;
        private ICommand _cancelCommand;
        private ICommand _saveCommand;

        public EmailPopupViewModel(INavigationService navigationService,
                                   IPageDialogService pageDialogService,
                                   IDeviceService deviceService,
                                   IUserDialogs userDialogs,
                                   ILogger logger,
                                   Repository repo) : base(navigationService, pageDialogService, deviceService, userDialogs, logger)
        {
            _repository = repo;

            // Both commands are built once, here. The setters below still raise change
            // notifications if a later assignment replaces a command.
            CancelCommand = CommandFactory.GetCommand(CancelCommandHandler);
            SaveCommand = CommandFactory.GetCommand(SaveCommandHandler);
        }

        public String Email
        {
            get => _email;
            set
            {
                // The comparison is ordinal and case-sensitive, so changing "A@x" to "a@x" counts
                // as a change and notifies bindings.
                if (string.Equals(_email, value, StringComparison.Ordinal))
                    return;

                _email = value;
                OnPropertyChanged();
            }
        }

        public User UserProfile
        {
            get => _user;
            set
            {
                // Assigning the same User instance again raises no notification.
                if (Equals(_user, value))
                    return;

                _user = value;
                OnPropertyChanged();
            }
        }

        public ICommand CancelCommand
        {
            get => _cancelCommand;
            set
            {
                if (Equals(_cancelCommand, value))
                    return;

                _cancelCommand = value;
                OnPropertyChanged();
            }
        }

        public ICommand SaveCommand
        {
            get => _saveCommand;
            set
            {
                if (Equals(_saveCommand, value))
                    return;

                _saveCommand = value;
                OnPropertyChanged();
            }
        }

        private async Task CancelCommandHandler()
        {
            // Closes the topmost popup and passes no result back to the page that opened it.
            await PopupNavigation.Instance.PopAsync();
        }

        /// <summary>
        /// Writes straight into the passed User object before the repository call, so that object
        /// holds the new email even if the update fails. Without a User there is nothing to save,
        /// and the popup just closes.
        /// </summary>
        private async Task SaveCommandHandler()
        {
            if (UserProfile != null)
            {
                UserProfile.Email = Email;

                // The popup stays open until UpdateProfile completes. If UpdateProfile throws, the
                // PopAsync below is not reached.
                await _repository.UpdateProfile(UserProfile);
            }
            await PopupNavigation.Instance.PopAsync();
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // With no "user" key, UserProfile keeps whatever it held before. A value that is not a
            // User becomes null through the as cast. In both cases Email ends up empty.
            if (parameters.ContainsKey("user"))
            {
                UserProfile = parameters["user"] as User;
                if (UserProfile != null)
                {
                    Email = UserProfile.Email;
                }
                else
                {
                    Email = "";
                }
            }
            else
            {
                Email = "";
            }
        }
    }
}
