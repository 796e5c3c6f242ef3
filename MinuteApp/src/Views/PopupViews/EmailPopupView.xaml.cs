/*
 * Code-behind for a popup view whose only work is loading its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MinuteApp.Views.PopupViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmailPopupView
    {
        public EmailPopupView()
        {
            // Builds the controls declared in XAML, so named elements stay unset until this runs.
            InitializeComponent();
        }
    }
}
