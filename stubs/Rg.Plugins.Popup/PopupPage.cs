// Stand-in for the Rg.Plugins.Popup package: the popup page base class that MinuteApp's popups derive from.
using Rg.Plugins.Popup.Animations;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public ScaleAnimation Animation { get; set; }
    }
}
