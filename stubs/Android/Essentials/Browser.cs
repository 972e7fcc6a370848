// Stands in for Xamarin.Essentials.Browser: instead of opening the phone's browser it prints the
// address that the browser would open.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public enum BrowserLaunchMode
    {
        SystemPreferred = 0,
        External = 1,
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri)
        {
            return OpenAsync(new Uri(uri), BrowserLaunchMode.SystemPreferred);
        }

        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            return OpenAsync(new Uri(uri), launchMode);
        }

        public static Task OpenAsync(Uri uri)
        {
            return OpenAsync(uri, BrowserLaunchMode.SystemPreferred);
        }

        /// <summary>
        /// Prints "BROWSER: address" and completes.
        /// </summary>
        public static Task OpenAsync(Uri uri, BrowserLaunchMode launchMode)
        {
            if (uri == null)
            {
                throw new ArgumentNullException(nameof(uri));
            }
            Console.WriteLine("BROWSER: " + uri.AbsoluteUri);
            return Task.CompletedTask;
        }
    }
}
