/*
 * Holds one download's url, movie and repository, which are fixed at construction, plus three
 * settable values: Status, LocalPath and LocalFilmStillPath. Each setter stores the new value and
 * raises PropertyChanged with that property's name only when the value differs. Listeners
 * therefore see each real change once, and a repeated assignment raises nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using MinuteApp.Core;
using MinuteApp.Models;

namespace MinuteApp.Services.DownloadManager
{
    /// <summary>
    /// A download made by DownloadManager, with the movie and the repository whose library entry it
    /// keeps current. Headers, StatusDetails, the byte counts and Percentage stay unset, as in
    /// MockDownloadFile: nothing reads them.
    /// </summary>
    public class HttpDownloadFile : IDownloadFile
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Status starts at the enum's default value until it is first set.
        /// </summary>
        private DownloadFileStatus _status;
        private string _localPath;
        private string _localFilmStillPath;

        public HttpDownloadFile(string url, Movie movie, Repository repository)
        {
            Url = url;
            Movie = movie;
            Repository = repository;
        }

        public string Url { get; }

        public IDictionary<string, string> Headers { get; }

        public Movie Movie { get; }

        public Repository Repository { get; }

        public DownloadFileStatus Status
        {
            get => _status;
            set
            {
                // Assigning the current status again, such as SAVED twice in a row, returns here
                // without raising an event.
                if (_status == value) return;
                _status = value;
                OnPropertyChanged(nameof(Status));
            }
        }

        public string StatusDetails { get; }

        public float TotalBytesExpected { get; }

        public float TotalBytesWritten { get; }

        public int? Percentage { get; }

        public string LocalPath
        {
            get => _localPath;
            set
            {
                // The comparison is ordinal, so a path that differs only in letter case counts as
                // a change, while null replaced by null does not.
                if (string.Equals(_localPath, value, StringComparison.Ordinal)) return;
                _localPath = value;
                OnPropertyChanged(nameof(LocalPath));
            }
        }

        public string LocalFilmStillPath
        {
            get => _localFilmStillPath;
            set
            {
                if (string.Equals(_localFilmStillPath, value, StringComparison.Ordinal)) return;
                _localFilmStillPath = value;
                OnPropertyChanged(nameof(LocalFilmStillPath));
            }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            // With no subscribers nothing is raised. Handlers receive only the property name and
            // must read the new value from this object.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
