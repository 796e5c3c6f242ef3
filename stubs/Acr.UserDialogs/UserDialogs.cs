// Stand-in for the Acr.UserDialogs package: alerts and confirms go to the top page's DisplayAlert, toasts to the Toasted event.
using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Acr.UserDialogs
{
    public class UserDialogs : IUserDialogs
    {
        public static IUserDialogs Instance { get; } = new UserDialogs();

        /// <summary>
        /// Raised with the text of each toast, for the device screen to show.
        /// </summary>
        public static event Action<string> Toasted;

        private UserDialogs()
        {
        }

        public Task AlertAsync(string message, string title, string okText)
        {
            return TopPage().DisplayAlert(title, message, okText);
        }

        /// <summary>
        /// An empty cancel text leaves only the ok button, which confirms.
        /// </summary>
        public async Task<bool> ConfirmAsync(ConfirmConfig config)
        {
            if (string.IsNullOrEmpty(config.CancelText))
            {
                await TopPage().DisplayAlert(null, config.Message, config.OkText);
                return true;
            }
            return await TopPage().DisplayAlert(null, config.Message, config.OkText, config.CancelText);
        }

        public Task<bool> ConfirmAsync(string message, string title, string okText, string cancelText)
        {
            return TopPage().DisplayAlert(title, message, okText, cancelText);
        }

        public void Toast(ToastConfig config)
        {
            Toasted?.Invoke(config.Message);
        }

        private static Page TopPage()
        {
            var popups = PopupNavigation.Instance.PopupStack;
            if (popups.Count > 0)
                return popups[popups.Count - 1];
            var mainPage = Application.Current.MainPage;
            return mainPage is NavigationPage navigationPage ? navigationPage.CurrentPage : mainPage;
        }
    }
}
