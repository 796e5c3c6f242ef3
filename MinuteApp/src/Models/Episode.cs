/*
 * Episode model holding blob, film-still and download URLs, a download date, a resume position in
 * seconds and a download handle, each setter notifying only on a real change. IsLocal reports
 * whether neither media URL begins with http.
 */
using System;
using Newtonsoft.Json;
using MinuteApp.Services.DownloadManager;

namespace MinuteApp.Models
{
    public class Episode : BaseModel
    {
        private string blobUrl;
        private string filmStillBlobUrl;
        private string downloadUrl;
        private DateTime dateDownloaded;
        private int resumeSeconds;
        private IDownloadFile downloadFile;

        public Episode()
        {
            // Both URLs start empty, not null, because IsLocal calls ToLower on them.
            BlobUrl = string.Empty;
            FilmStillBlobUrl = string.Empty;
        }

        public string BlobUrl
        {
            get { return blobUrl; }
            set
            {
                if (string.Equals(blobUrl, value, StringComparison.Ordinal))
                    return;

                blobUrl = value;
                OnPropertyChanged();
            }
        }

        public string FilmStillBlobUrl
        {
            get { return filmStillBlobUrl; }
            set
            {
                if (string.Equals(filmStillBlobUrl, value, StringComparison.Ordinal))
                    return;

                filmStillBlobUrl = value;
                OnPropertyChanged();
            }
        }

        public string DownloadUrl
        {
            get { return downloadUrl; }
            set
            {
                if (string.Equals(downloadUrl, value, StringComparison.Ordinal))
                    return;

                downloadUrl = value;
                OnPropertyChanged();
            }
        }

        public DateTime DateDownloaded
        {
            get { return dateDownloaded; }
            set
            {
                // DateTime.Equals compares ticks only, so the same instant with a different Kind
                // counts as unchanged.
                if (DateTime.Equals(dateDownloaded, value))
                    return;

                dateDownloaded = value;
                OnPropertyChanged();
            }
        }

        public int ResumeSeconds
        {
            get { return resumeSeconds; }
            set
            {
                // Resume position in whole seconds; any int, including negatives, is accepted.
                if (resumeSeconds == value)
                    return;

                resumeSeconds = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Kept out of Json.NET serialization; only the data fields above are saved or sent.
        /// </summary>
        [JsonIgnore]
        public IDownloadFile DownloadFile
        {
            get { return downloadFile; }
            set
            {
                if (Equals(downloadFile, value))
                    return;

                downloadFile = value;
                OnPropertyChanged();
            }
        }

        public bool IsLocal()
        {

            return !BlobUrl.ToLower().StartsWith("http") && !FilmStillBlobUrl.ToLower().StartsWith("http");

        }
    }
}
