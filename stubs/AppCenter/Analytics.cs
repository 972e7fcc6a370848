// Stand-in for the AppCenter analytics service, which NuGet does not serve here: each tracked
// event is written as one line to the console instead of being sent.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            Console.WriteLine("ANALYTICS event " + name + Format(properties));
        }

        internal static string Format(IDictionary<string, string> properties)
        {
            return properties == null ? "" : " " + string.Join(", ", properties.Select(p => p.Key + "=" + p.Value));
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            Console.WriteLine("ANALYTICS error " + exception.GetType().Name + ": " + exception.Message + Analytics.Analytics.Format(properties));
        }
    }
}
