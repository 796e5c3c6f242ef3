/*
 * Backs the upgrade page, which offers going back, emailing the contact address and upgrading.
 * Upgrading only shows a coming-soon alert. The email command hands a mailto link to the platform.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using MinuteApp.Core;
using MinuteApp.Services.Logger;
using Prism.Navigation;
using Prism.Services;
using Xamarin.Forms;

namespace MinuteApp.ViewModels
{
    public class UpgradePageViewModel : ViewModelBase
    {
        private readonly Repository _repository;
        private string _selectedFeeling = "";
        private Guid _episodeId = Guid.Empty;

        public UpgradePageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IDeviceService deviceService, IUserDialogs userDialogs, Repository repo, ILogger logger) : base(navigationService, pageDialogService, deviceService, userDialogs, logger)
        {
            _repository = repo;
            BackCommand = CommandFactory.GetCommand(BackCommandHandler);
            SendEmailCommand = CommandFactory.GetCommand(SendEmailCommandHandler);
            UpgradeAccountCommand = CommandFactory.GetCommand(UpgradeAccount);

        }

        public ICommand BackCommand { get; }

        public ICommand SendEmailCommand { get; }

        public ICommand UpgradeAccountCommand { get; }

        /// <summary>
        /// Performs no account change; it only shows an alert.
        /// </summary>
        private async Task UpgradeAccount()
        {
            await _userDialogs.AlertAsync("Premium account is coming soon. Stay tuned!", "Upgrade Account", "Ok");
        }

        private async Task BackCommandHandler()
        {
            await GoBackAsync();
        }

        /// <summary>
        /// Opens the mail to, to email the contact email address.
        /// </summary>
        private Task SendEmailCommandHandler()
        {
            // Device.OpenUri passes the mailto URI to the operating system, which opens the
            // default mail app addressed to Settings.ContactUsEmailAddress.
            Device.OpenUri(new Uri("mailto:" + Settings.ContactUsEmailAddress));
            return Task.CompletedTask;
        }
    }
}
