using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using MinuteApp.Core;
using MinuteApp.Models;
using Plugin.Toasts;

namespace MinuteApp.Services.DownloadManager
{
    /// <summary>
    /// Downloads over HTTP into the platform's local folder. The file goes RUNNING, then SAVED with
    /// LocalPath set once the film is on the device and its library entry points at it, or FAILED.
    /// </summary>
    public class DownloadManager : IDownloadManager
    {
        private readonly HttpClient _client = new HttpClient();
        private readonly IPathProvider _pathProvider;
        private readonly IToastNotificator _toastNotificator;

        public DownloadManager(IPathProvider pathProvider, IToastNotificator toastNotificator)
        {
            _pathProvider = pathProvider;
            _toastNotificator = toastNotificator;
        }

        public IDownloadFile CreateDownloadFile(string url, Movie movie, Repository repository)
        {
            return new HttpDownloadFile(url, movie, repository);
        }

        /// <summary>
        /// The device has no network types here, so mobileNetworkAllowed changes nothing.
        /// </summary>
        public void Start(IDownloadFile file, bool mobileNetworkAllowed)
        {
            _ = Download((HttpDownloadFile)file);
        }

        private async Task Download(HttpDownloadFile download)
        {
            // Start returns before the first status change: the rest runs as later work on the
            // caller's context.
            await Task.Yield();
            download.Status = DownloadFileStatus.RUNNING;
            Episode episode;
            string path;
            try
            {
                episode = download.Movie.Episodes.First();
                var folder = _pathProvider.GetLocalPath();
                Directory.CreateDirectory(folder);
                // Prefixed with the episode id like the pictures, so films with the same remote
                // file name do not overwrite each other.
                path = Path.Combine(folder, $"{episode.Id:N}{FileHelper.GetFileNameFromUrl(download.Url)}");

                using (var response = await _client.GetAsync(download.Url, HttpCompletionOption.ResponseHeadersRead))
                {
                    response.EnsureSuccessStatusCode();

                    using (var file = File.Create(path))
                    {
                        await response.Content.CopyToAsync(file);
                    }
                }
            }
            catch (Exception)
            {
                download.Status = DownloadFileStatus.FAILED;
                return;
            }

            download.LocalPath = path;
            episode.BlobUrl = path;
            episode.FilmStillBlobUrl = download.LocalFilmStillPath;
            await download.Repository.AddOrUpdateLibraryMovies(download.Movie);
            download.Status = DownloadFileStatus.SAVED;

            // The settings page's "film downloaded" switch counts only while notifications are on.
            if (Settings.Current.PushNotification && Settings.Current.FilmDownloadNotification)
            {
                await _toastNotificator.Notify(LocalNotificationHelper.GetDownloadCompleted(download.Movie.Name));
            }
        }
    }
}
