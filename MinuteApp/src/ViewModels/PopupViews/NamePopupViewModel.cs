/*
 * Backs a popup for editing the user's first name. OnNavigatedTo takes the User passed under
 * "user" and copies its first name into FirstName, or shows "Guest" when there is none. Save
 * writes FirstName back onto that User, sends it to the repository and closes the popup. Cancel
 * only closes it.
 */
using System.Threading.Tasks;
using Acr.UserDialogs;
using MinuteApp.Core;
using MinuteApp.Models;
using MinuteApp.Services.Logger;
using Prism.Navigation;
using Prism.Services;
using Rg.Plugins.Popup.Services;

namespace MinuteApp.ViewModels.PopupViews
{
    public class NamePopupViewModel : ViewModelBase
    {
        #region - Private fields -
        private readonly Repository _repository;

        private string _firstName;
        private User _userProfile;
        private System.Windows.Input.ICommand _cancelCommand;
        private System.Windows.Input.ICommand _saveCommand;
        #endregion

        #region - Constructor -
        public NamePopupViewModel(
            INavigationService navigationService,
            IPageDialogService pageDialogService,
            IDeviceService deviceService,
            IUserDialogs userDialogs,
            ILogger logger,
            Repository repo) : base(navigationService, pageDialogService, deviceService, userDialogs, logger)
        {
            _repository = repo;
            CancelCommand = CommandFactory.GetCommand(CancelCommandHandler);
            SaveCommand = CommandFactory.GetCommand(SaveCommandHandler);
        }
        #endregion

        #region - Public properties -
        public string FirstName
        {
            get => _firstName;
            set => SetProperty(ref _firstName, value);
        }

        public User UserProfile
        {
            get => _userProfile;
            set => SetProperty(ref _userProfile, value);
        }

        public System.Windows.Input.ICommand CancelCommand
        {
            get => _cancelCommand;
            set => SetProperty(ref _cancelCommand, value);
        }

        public System.Windows.Input.ICommand SaveCommand
        {
            get => _saveCommand;
            set => SetProperty(ref _saveCommand, value);
        }
        #endregion

        #region - Commands -
        private async Task CancelCommandHandler()
        {
            // Closing without touching UserProfile discards the edit, since the typed text lives
            // only in FirstName.
            await PopupNavigation.Instance.PopAsync();
        }

        private async Task SaveCommandHandler()
        {
            // The edit stays in FirstName until Save. Only here is it copied onto the shared User
            // object, and that happens before the repository call so the update carries the new
            // name. Without a User there is nothing to save, and the popup just closes.
            if (UserProfile != null)
            {
                UserProfile.UserFirstName = FirstName;
                await _repository.UpdateProfile(UserProfile);
            }
            await PopupNavigation.Instance.PopAsync();
        }
        #endregion

        #region - Overrides -
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // A missing key and a value that is not a User both end with "Guest". In the second
            // case UserProfile becomes null, so Save skips the update. Without the key,
            // UserProfile keeps whatever it held before.
            if (parameters.ContainsKey("user"))
            {
                UserProfile = parameters["user"] as User;
                if (UserProfile != null)
                {
                    // The copy means edits in the popup leave the shared User unchanged until
                    // Save.
                    FirstName = UserProfile.UserFirstName;
                }
                else
                {
                    FirstName = "Guest";
                }
            }
            else
            {
                FirstName = "Guest";
            }
        }
        #endregion
    }
}
