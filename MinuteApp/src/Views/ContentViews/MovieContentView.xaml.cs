/*
 * Content view whose layout comes from its XAML markup, compiled at build time.
 */
namespace MinuteApp.Views.ContentViews
{
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;

	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MovieContentView : ContentView
	{
		public MovieContentView()
		{
			// Builds the XAML-declared element tree; named elements stay unset until this runs.
			InitializeComponent();
		}
	}
}
