// Stand-in for the Microsoft.AppCenter.Analytics package: each event is written as one line to standard error.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties)
        {
            Console.Error.WriteLine("[analytics] " + name + PropertyText.Format(properties));
        }
    }
}

namespace Microsoft.AppCenter
{
    internal static class PropertyText
    {
        internal static string Format(IDictionary<string, string> properties)
        {
            return properties == null ? "" : string.Concat(properties.Select(p => " " + p.Key + "=" + p.Value));
        }
    }
}
