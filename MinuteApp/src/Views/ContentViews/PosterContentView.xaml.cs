/*
 * Code-behind for a Xamarin.Forms content view whose layout comes from its XAML, compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MinuteApp.Views.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PosterContentView : ContentView
    {
        public PosterContentView()
        {
            // Builds the XAML-defined child elements; named elements are unset until this runs.
            InitializeComponent();
        }
    }
}
