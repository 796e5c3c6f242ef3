/*
 * Downloads a movie's poster and its first episode's film still over HTTP and saves them under
 * pathProvider.GetLocalPath() through FileHelper.WriteToFile. Each file is named by its owner's id
 * followed by the URL's file name. The poster's local path overwrites movie.PosterBlobUrl, while
 * the still's local path is the return value. Any failure is logged and the result becomes an
 * empty string.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

using MinuteApp.Models;
using MinuteApp.Services.Logger;

namespace MinuteApp.Services.DownloadManager
{
    public static class SimpleDownloadClient
    {

        public static async Task<string> DownloadMoviePictures(IPathProvider pathProvider, Movie movie, ILogger logger)
        {
            try
            {
                if (!string.IsNullOrEmpty(movie.PosterBlobUrl))
                {

                    var downloadedBytes = await DownloadFile(movie.PosterBlobUrl);

                    var realFileName = FileHelper.GetFileNameFromUrl(movie.PosterBlobUrl);

                    // Prefixing the id keeps the posters of different movies apart even when their
                    // URLs end in the same file name.
                    var filePath = await FileHelper.WriteToFile(pathProvider.GetLocalPath(), $"{movie.Id:N}{realFileName}", downloadedBytes);

                    // This is set only after the write succeeds, so if the still download fails
                    // later, the movie still points at the saved poster.
                    movie.PosterBlobUrl = filePath;

                }

                if (movie.Episodes != null && movie.Episodes.Any())
                {
                    var episode = movie.Episodes.First();

                    if (!string.IsNullOrEmpty(episode.FilmStillBlobUrl))
                    {
                        var downloadedBytes = await DownloadFile(episode.FilmStillBlobUrl);

                        var realFileName = FileHelper.GetFileNameFromUrl(episode.FilmStillBlobUrl);

                        return await FileHelper.WriteToFile(pathProvider.GetLocalPath(), $"{episode.Id:N}{realFileName}", downloadedBytes);

                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "DownloadMoviePictures");
                Console.WriteLine(ex);
            }

            // This is also reached when there is no episode or no still URL.
            return string.Empty;


        }

        /// <summary>
        /// Downloads the whole response body into memory; an error status throws. A new HttpClient
        /// is created and disposed on every call.
        /// </summary>
        private static async Task<byte[]> DownloadFile(string url)
        {
            using (var client = new HttpClient())
            {
                return await (await client.GetAsync(url)).EnsureSuccessStatusCode().Content.ReadAsByteArrayAsync();
            }
        }

    }
}
