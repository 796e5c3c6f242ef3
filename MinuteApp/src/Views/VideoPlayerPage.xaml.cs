/*
 * Code-behind for a video page that passes browser messages to the view model's PlayerEvent and
 * hands the back button to its async ExecuteBack. On appearing it hides the navigation bar and
 * sends "allowLandScapePortrait", on disappearing it sends "preventLandScape", and an
 * iOSNavigationChanged event shows the bar again.
 */
using MinuteApp.Controls;
using MinuteApp.Events;
using MinuteApp.ViewModels;
using Prism.Events;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MinuteApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VideoPlayerPage : ContentPage
    {

        public VideoPlayerPage(IEventAggregator eventAggregator)
        {
            InitializeComponent();
            browser.RegisterAction(Callback);
            eventAggregator.GetEvent<iOSNavigationChanged>().Subscribe(ShowNavigationBar);
            if (Device.RuntimePlatform == Device.iOS)
            {
                NavigationPage.SetHasNavigationBar(this, true);
            }
        }

        private void Callback(string value)
        {
            // Values that arrive while BindingContext is not this view model are dropped.
            if (BindingContext is VideoPlayerPageViewModel vm)
            {
                vm.PlayerEvent(value);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            var vm = (VideoPlayerPageViewModel)BindingContext;
            Device.BeginInvokeOnMainThread(async () =>
            {
                await vm.ExecuteBack();
            });
            // Returning true stops the default pop, so leaving the page is up to ExecuteBack.
            return true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            MessagingCenter.Send(this, "allowLandScapePortrait");
            // This hides the bar on every platform, including the iOS bar enabled in the
            // constructor.
            NavigationPage.SetHasNavigationBar(this, false);

        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MessagingCenter.Send(this, "preventLandScape");
        }

        private void ShowNavigationBar()
        {
            NavigationPage.SetHasNavigationBar(this, true);

        }
    }
}
