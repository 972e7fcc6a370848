// Stands in for Android.Util of Xamarin.Android: Log, which writes to standard error as logcat.
using System;

namespace Android.Util
{
    public static class Log
    {
        public static int Debug(string tag, string message)
        {
            return Write("D", tag, message);
        }

        public static int Error(string tag, string message)
        {
            return Write("E", tag, message);
        }

        private static int Write(string level, string tag, string message)
        {
            Console.Error.WriteLine(level + "/" + tag + ": " + message);
            return 0;
        }
    }
}
