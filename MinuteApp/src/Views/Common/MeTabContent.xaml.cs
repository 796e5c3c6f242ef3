/*
 * Code-behind for a Xamarin.Forms view that builds its XAML layout and can re-run layout of
 * libraryLayout.
 */
using Prism.Events;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MinuteApp.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MeTabContentView : ContentView
    {
        public MeTabContentView(IEventAggregator eventAggregator)
        {
            InitializeComponent();

        }


        
     
        private void ForceRefresh()
        {
            // Queued on the main thread because layout must run on the UI thread, so ForceRefresh
            // may be called from any thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                libraryLayout.ForceLayout();
            });
        }
    }
}
