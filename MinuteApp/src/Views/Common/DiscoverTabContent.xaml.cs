/*
 * Backs a tab view whose search entry is emptied whenever an EntrySearchCleared event is
 * published.
 */
using MinuteApp.Events;
using Prism.Events;
using Xamarin.Forms;

namespace MinuteApp.Views.Common
{
    public partial class DiscoverTabContentView : ContentView
    {
        public DiscoverTabContentView(IEventAggregator eventAggregator)
        {
            InitializeComponent();

            // The handler writes to searchEntry, which InitializeComponent above assigns.
            eventAggregator.GetEvent<EntrySearchCleared>().Subscribe(() => { searchEntry.Text = string.Empty; });
        }
    }
}
