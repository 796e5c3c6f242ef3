using System.Linq;
using MinuteApp.Events;
using Prism.Events;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MinuteApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AuthorPage : ContentPage
    {
        public AuthorPage(IEventAggregator eventAggregator)
        {
            // Must run before subscribing, since it creates the carousel the handler moves.
            InitializeComponent();
            // The subscription is held weakly, so it won't keep this page alive.
            eventAggregator.GetEvent<CarouselDataSourceChanged>().Subscribe(ShowFirstMovie);
        }

        /// <summary>
        /// The author's films have replaced the carousel's items, so it goes back to the first of
        /// them.
        /// </summary>
        private void ShowFirstMovie()
        {
            carousel.Position = 0;
            carousel.CurrentItem = carousel.ItemsSource?.Cast<object>().FirstOrDefault();
        }
    }
}
