using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MinuteApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MoviePage : ContentPage
    {
        public MoviePage()
        {
            // Builds the compiled XAML layout; its bindings read the film and its download state
            // from the BindingContext the page receives.
            InitializeComponent();
        }
    }
}
