/*
 * Code-behind for a content view whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MinuteApp.Views.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DescriptionContentView : ContentView
    {
        public DescriptionContentView()
        {
            // Loads the compiled XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
