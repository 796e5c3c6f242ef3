/*
 * Xamarin.Forms page whose content comes entirely from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MinuteApp.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class UpgradePage : ContentPage
	{
		public UpgradePage()
		{
			// Builds the XAML-declared layout; without it the page shows nothing.
			InitializeComponent();
		}
	}
}
