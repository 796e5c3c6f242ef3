using MinuteApp.Services.Logger;
using Prism;
using Xamarin.Forms;

namespace MinuteApp
{
    public static class ApplicationExtensions
    {
        /// <summary>
        /// The app's registered logger; null when there is no running app (Application.Current is
        /// null) or it is not a Prism app.
        /// </summary>
        public static ILogger ResolveLogger(this Application application)
        {
            return (application as PrismApplication)?.Container.Resolve<ILogger>();
        }
    }
}
