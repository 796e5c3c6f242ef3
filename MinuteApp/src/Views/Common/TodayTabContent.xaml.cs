/*
 * Scrolls this tab's scroll view back to the top, animated, whenever a ScrollViewScroll event is
 * published on the injected event aggregator.
 */
using MinuteApp.Events;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MinuteApp.Core;
using Prism.Events;

namespace MinuteApp.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TodayTabContentView : ContentView
    {
        public TodayTabContentView(IEventAggregator eventAggregator)
        {
            InitializeComponent();
            eventAggregator.GetEvent<ScrollViewScroll>().Subscribe(ScrollUp);
        }

        public void ScrollUp()
        {
            // Not awaited, so this returns before the scroll animation finishes.
            scrollView.ScrollToAsync(0, 0, true);
        }
    }
}
