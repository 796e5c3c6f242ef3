using Prism.Logging;
using System;
using System.Collections.Generic;

namespace MinuteApp.Services.Logger
{
    /// <summary>
    /// The app's logger: events and metrics, debug messages and errors with where they happened.
    /// </summary>
    public interface ILogger
    {
        void Log(string message, Category category, Priority priority);

        void Debug(string message);

        void Error(string errorMessage);

        void Error(string errorMessage, string from);

        void Error(string errorMessage, Exception ex);

        void Error(Exception ex, string location);

        void Error(Exception ex);

        void TrackEvent(string name, IDictionary<string, string> properties = null);

        void TrackMetric(string name, IDictionary<string, string> properties = null);
    }
}
