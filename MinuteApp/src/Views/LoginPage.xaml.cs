/*
 * Code-behind for a XAML login page whose markup is compiled at build time.
 */
using MinuteApp.Controls;
using MinuteApp.Core;
using MinuteApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MinuteApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        public LoginPage()
        {
            // Builds the elements declared in XAML; named controls stay null until this call.
            InitializeComponent();
        }
    }
}
