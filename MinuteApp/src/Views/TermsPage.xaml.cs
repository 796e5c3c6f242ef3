/*
 * Page with no logic of its own; its content comes from compiled XAML.
 */
using MinuteApp.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MinuteApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TermsPage : ContentPage
    {
        public TermsPage()
        {
            // Loads the XAML content; named elements are unset before this call.
            InitializeComponent();
        }
    }
}
