/*
 * Implements IDownloadFile as a mock whose Status and LocalFilmStillPath are its only settable
 * properties. Both setters raise PropertyChanged only when the value actually changes. Url,
 * Headers, progress and path properties are never assigned, so they keep their default values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace MinuteApp.Services.DownloadManager
{
    public class MockDownloadFile : IDownloadFile, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string Url { get; }
        public IDictionary<string, string> Headers { get; }

        DownloadFileStatus status;
        public DownloadFileStatus Status
        {
            get => status;
            set
            {
                // Skipping equal values keeps listeners from getting change events for a set that
                // changed nothing.
                if (status == value) return;
                status = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Status)));
            }
        }
        public string StatusDetails { get; }
        public float TotalBytesExpected { get; }
        public float TotalBytesWritten { get; }
        public int? Percentage { get; }
        public string LocalPath { get; }

        string localFilmStillPath;
        public string LocalFilmStillPath
        {
            get => localFilmStillPath;
            set
            {
                // Ordinal comparison makes paths that differ only in letter case count as a
                // change; null compared with null counts as equal.
                if (string.Equals(localFilmStillPath, value, StringComparison.Ordinal)) return;
                localFilmStillPath = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(LocalFilmStillPath)));
            }
        }

        public MockDownloadFile()
        {
            // No handler can be subscribed yet, so this assignment never reaches a listener.
            this.Status = DownloadFileStatus.NONE;
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // Copying the delegate first means an unsubscribe after the null check cannot make the
            // call hit null.
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }
    }
}
