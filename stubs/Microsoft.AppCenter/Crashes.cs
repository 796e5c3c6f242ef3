// Stand-in for the Microsoft.AppCenter.Crashes package: each error report is written as one line to standard error.
using System;
using System.Collections.Generic;

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            Console.Error.WriteLine("[crash] " + exception.GetType().FullName + ": " + exception.Message + PropertyText.Format(properties));
        }
    }
}
