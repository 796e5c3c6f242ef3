/*
 * Sends log calls to App Center. Events, debug messages and metrics go to Analytics.TrackEvent,
 * and every Error overload goes to Crashes.TrackError. String-only errors are wrapped in a new
 * Exception, and labels such as Level, Location, Category and Priority are attached as string
 * pairs.
 */
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Prism.Logging;
using System;
using System.Collections.Generic;

namespace MinuteApp.Services.Logger
{
    public class AppCenterLogger : ILogger
    {
        public void Log(string message, Category category, Priority priority)
        {
            // The enum values are sent by their names through ToString.
            Analytics.TrackEvent(message, new Dictionary<string, string>
                {
                    { "Level", "Event" },
                    { "Category", category.ToString() },
                    { "Priority", priority.ToString() }
                });

        }
        public void Debug(string message)
        {
            Analytics.TrackEvent(message, new Dictionary<string, string>
                {
                    { "Level", "Debug" }
                });

        }
        public void Error(string errorMessage)
        {

            // The wrapping Exception is never thrown, so its report carries the message but no
            // stack trace.
            Crashes.TrackError(new Exception(errorMessage));

        }
        public void Error(string errorMessage, string from)
        {
            Crashes.TrackError(new Exception(errorMessage), new Dictionary<string, string>
                {
                    {"Level", "Error" },
                     {"Location", from } }
             );

        }
        public void Error(string errorMessage, Exception ex)
        {
            Crashes.TrackError(ex, new Dictionary<string, string>{
                    { "Message", errorMessage }
                });

        }

        /// <summary>
        /// Location is the caller's label, for example "FileHelper.DeleteFile", so reports can be
        /// grouped by where they were caught.
        /// </summary>
        public void Error(Exception ex, string location)
        {
            Crashes.TrackError(ex, new Dictionary<string, string>{
                    { "Location", location }
                });

        }

        public void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            Analytics.TrackEvent(name, properties);

        }

        public void TrackMetric(string name, IDictionary<string, string> properties = null)
        {
            // Metrics are sent as ordinary events, and a null property set becomes an empty
            // dictionary before it is forwarded.
            if (properties == null)
            {
                properties = new Dictionary<string, string>();
            }

            TrackEvent(name, properties);


        }

        public void Error(Exception ex)
        {
            Crashes.TrackError(ex);
        }
    }
}
