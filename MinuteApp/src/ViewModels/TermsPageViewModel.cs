/*
 * Loads the text shown on the shared terms page from a resource embedded in the assembly. The
 * navigation parameter "type" equal to "privacy" selects the privacy policy. Any other value, or
 * no parameter, selects the terms and conditions. IsBusy is set while the text is read.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MinuteApp.Services.Logger;
using Prism.Navigation;
using Prism.Services;

namespace MinuteApp.ViewModels
{
    public class TermsPageViewModel : ViewModelBase
    {
        private string _content;

        public TermsPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService, IUserDialogs userDialogs, IDeviceService deviceService, ILogger logger) : base(navigationService, pageDialogService, deviceService, userDialogs, logger)
        {
            Content = string.Empty;
        }

        /// <summary>
        /// IsBusy is cleared only after the read completes; an exception while reading would leave
        /// it set.
        /// </summary>
        public override async void OnNavigatingTo(INavigationParameters parameters)
        {
            IsBusy = true;
            if(parameters.ContainsKey("type") && parameters["type"].ToString() == "privacy")
            {
                Title = "PRIVACY POLICY";
                Content = await ReadPrivacyPolicy();
            }
            else
            {
                Title = "TERMS & CONDITIONS";
                Content = await ReadTermsAndConditions();
            }
            IsBusy = false;
        }

        public string Content
        {
            get => _content;
            set {
                if (string.Equals(_content, value, StringComparison.Ordinal))
                {
                    return;
                }
                _content = value;
                OnPropertyChanged();
            }
        }
        
        private async Task<string> ReadTermsAndConditions()
        {
            // The name must match the embedded resource's fully qualified name.
            // GetManifestResourceStream returns null for an unknown name, and the StreamReader
            // constructor then throws.
            Stream stream = typeof(MinuteApp.Views.TermsPage).GetTypeInfo().Assembly.GetManifestResourceStream("MinuteApp.Resources.TermsAndConditions.txt");

            // Decodes the file as ISO-8859-1, so each byte maps to one character; text saved in
            // another encoding would come out garbled.
            using (var reader = new StreamReader(stream, Encoding.GetEncoding("iso-8859-1")))
            {
               return  await reader.ReadToEndAsync();
            }
        }

        private async Task<string> ReadPrivacyPolicy()
        {
            Stream stream = typeof(MinuteApp.Views.TermsPage).GetTypeInfo().Assembly.GetManifestResourceStream("MinuteApp.Resources.PrivacyPolicy.txt");

            using (var reader = new StreamReader(stream, Encoding.GetEncoding("iso-8859-1")))
            {
                return await reader.ReadToEndAsync();
            }
        }

    }
}
