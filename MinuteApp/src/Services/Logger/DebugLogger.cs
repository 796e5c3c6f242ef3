/*
 * Implements the logger interface with methods that discard their input, so code that depends on a
 * logger can run without sending anything. TrackMetric keeps the same null-to-empty step as the
 * App Center logger before forwarding to the empty TrackEvent.
 */
using Prism.Logging;
using System;
using System.Collections.Generic;

namespace MinuteApp.Services.Logger
{
    public class DebugLogger : ILogger
    {
        public void Debug(string message)
        {
        }

        public void Error(string errorMessage)
        {
        }

        public void Error(string errorMessage, Exception ex)
        {
        }

        public void Log(string message, Category category, Priority priority)
        {
        }

        public void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
        }

        public void TrackMetric(string name, IDictionary<string, string> properties = null)
        {
            if (properties == null)
            {
                properties = new Dictionary<string, string>();
            }

            // Forwarding has no effect because TrackEvent is empty.
            TrackEvent(name, properties);
        }

        public void Error(Exception ex, string location)
        {
            
        }

        public void Error(Exception ex)
        {
            
        }

        public void Error(string errorMessage, string from)
        {
            
        }
    }
}
