/*
 * Builds a new set of toast options for each event: a film download starting, finishing or being
 * deleted. The film name is interpolated into the description, and a null name leaves a gap in the
 * text.
 */
using Plugin.Toasts;

namespace MinuteApp.Core
{
    /// <summary>
    /// The local notifications about a film's download.
    /// </summary>
    public static class LocalNotificationHelper
    {
        /// <summary>
        /// Each call returns a new instance, so changing one does not affect any other.
        /// </summary>
        public static INotificationOptions GetDownloadStarted(string movieName)
        {
            return new NotificationOptions
            {
                Title = "Download started",
                Description = $"{movieName} is downloading."
            };
        }

        public static INotificationOptions GetDownloadCompleted(string movieName)
        {
            return new NotificationOptions
            {
                Title = "Film downloaded",
                Description = $"{movieName} has downloaded and is ready to watch."
            };
        }

        public static INotificationOptions GetMovieDeleted(string movieName)
        {
            return new NotificationOptions
            {
                Title = "Film deleted",
                Description = $"{movieName} was deleted from your library."
            };
        }
    }
}
