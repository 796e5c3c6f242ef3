using System.Collections.Generic;
using System.ComponentModel;

namespace MinuteApp.Services.DownloadManager
{
    /// <summary>
    /// One download; Status, LocalPath and LocalFilmStillPath changes are raised through
    /// PropertyChanged.
    /// </summary>
    public interface IDownloadFile : INotifyPropertyChanged
    {
        string Url { get; }

        IDictionary<string, string> Headers { get; }

        DownloadFileStatus Status { get; }

        string StatusDetails { get; }

        float TotalBytesExpected { get; }

        float TotalBytesWritten { get; }

        int? Percentage { get; }

        /// <summary>
        /// The downloaded file on the device, set before Status becomes SAVED.
        /// </summary>
        string LocalPath { get; }

        /// <summary>
        /// The film still saved on the device for this download.
        /// </summary>
        string LocalFilmStillPath { get; set; }
    }
}
