using MinuteApp.Core;
using MinuteApp.Models;

namespace MinuteApp.Services.DownloadManager
{
    /// <summary>
    /// Downloads a film's first episode to the device and keeps the film's library entry current.
    /// </summary>
    public interface IDownloadManager
    {
        /// <summary>
        /// A download of the url for the movie, not yet started; the repository receives the
        /// movie's library entry once the file is saved.
        /// </summary>
        IDownloadFile CreateDownloadFile(string url, Movie movie, Repository repository);

        /// <summary>
        /// Starts the download and returns at once; the file's Status follows it.
        /// </summary>
        void Start(IDownloadFile file, bool mobileNetworkAllowed);
    }
}
