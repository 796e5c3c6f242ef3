using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MinuteApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : ContentPage
    {
        public HomePage()
        {
            // The tabs are the view model's own ContentViews, each bound to its tab's view model.
            InitializeComponent();
        }
    }
}
