// Stands in for the platform services that Xamarin.Forms.Platform.Android gives Forms core:
// the UI thread (the main Looper), timers, the animation ticker, named sizes, device info and the
// system resources.
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// Posts UI work and timer callbacks to the main Looper, drives animation from a 16 ms timer
    /// that queues one signal at a time, and gives fixed answers for theme, screen, sizes and
    /// system styles where the Android platform would ask the device.
    /// </summary>
    internal sealed class AndroidPlatformServices : IPlatformServices
    {
        private static readonly HttpClient s_http = new HttpClient();
        private readonly Looper _looper;

        public AndroidPlatformServices(Looper looper)
        {
            _looper = looper;
        }

        public bool IsInvokeRequired
        {
            get { return !_looper.IsCurrentThread; }
        }

        public OSAppTheme RequestedTheme
        {
            // Always light, whereas Android's platform services read the system's night-mode
            // setting.
            get { return OSAppTheme.Light; }
        }

        public string RuntimePlatform
        {
            get { return Device.Android; }
        }

        public void BeginInvokeOnMainThread(Action action)
        {
            _looper.Post(action);
        }

        public Ticker CreateTicker()
        {
            return new AndroidTicker(_looper);
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public string GetHash(string input)
        {
            return GetMD5Hash(input);
        }

        public string GetMD5Hash(string input)
        {
            byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(input));
            return Convert.ToHexString(hash).ToLowerInvariant();
        }

        /// <summary>
        /// Android's font sizes in scaled pixels.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro:
                    return 10;
                case NamedSize.Small:
                    return 14;
                case NamedSize.Medium:
                    return 17;
                case NamedSize.Large:
                    return 22;
                case NamedSize.Body:
                case NamedSize.Subtitle:
                    return 16;
                case NamedSize.Caption:
                    return 12;
                case NamedSize.Header:
                    return 96;
                case NamedSize.Title:
                    return 24;
                default:
                    return 14;
            }
        }

        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            HttpResponseMessage response = await s_http.GetAsync(uri, cancellationToken).ConfigureAwait(false);
            return response.IsSuccessStatusCode ? await response.Content.ReadAsStreamAsync().ConfigureAwait(false) : null;
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            // Android's platform services give the app's own storage; this stub throws instead.
            throw new NotSupportedException("The stand-in phone has no isolated storage.");
        }

        public void OpenUriAction(Uri uri)
        {
            // Android opens the link in another activity; this stub only prints it.
            Console.WriteLine("BROWSER: " + uri.AbsoluteUri);
        }

        /// <summary>
        /// Runs the callback on the UI thread after each interval for as long as it returns true.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Task.Delay(interval).ContinueWith(t => _looper.Post(() =>
            {
                if (callback())
                {
                    StartTimer(interval, callback);
                }
            }));
        }

        public void QuitApplication()
        {
            Console.WriteLine("APP: quit");
            (Forms.Context as global::Android.App.Activity)?.Finish();
        }

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            // Always zero, whereas Android measures the view's native renderer.
            return new SizeRequest(new Size(0, 0));
        }
    }

    /// <summary>
    /// Sends the animation signals on the UI thread about sixty times a second while enabled.
    /// </summary>
    internal sealed class AndroidTicker : Ticker
    {
        private readonly Looper _looper;
        private Timer _timer;
        private int _signalPending;

        public AndroidTicker(Looper looper)
        {
            _looper = looper;
        }

        protected override void EnableTimer()
        {
            _timer = _timer ?? new Timer(OnTick, null, 16, 16);
        }

        protected override void DisableTimer()
        {
            _timer?.Dispose();
            _timer = null;
        }

        private void OnTick(object state)
        {
            // One signal at a time in the queue, so a busy UI thread does not pile them up.
            if (Interlocked.Exchange(ref _signalPending, 1) == 0)
            {
                _looper.Post(() =>
                {
                    Interlocked.Exchange(ref _signalPending, 0);
                    SendSignals();
                });
            }
        }
    }

    /// <summary>
    /// A 1080 by 1920 pixel phone at three pixels per unit.
    /// </summary>
    internal sealed class AndroidDeviceInfo : DeviceInfo
    {
        /// <summary>
        /// Fixed sizes, whereas Android reads them from the display's metrics.
        /// </summary>
        public override Size PixelScreenSize
        {
            get { return new Size(1080, 1920); }
        }

        public override Size ScaledScreenSize
        {
            get { return new Size(360, 640); }
        }

        public override double ScalingFactor
        {
            get { return 3; }
        }
    }

    /// <summary>
    /// The system styles that Device.Styles names.
    /// </summary>
    internal sealed class ResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var resources = new ResourceDictionary();
            resources[Device.Styles.TitleStyleKey] = LabelStyle(24);
            resources[Device.Styles.SubtitleStyleKey] = LabelStyle(16);
            resources[Device.Styles.BodyStyleKey] = LabelStyle(16);
            resources[Device.Styles.CaptionStyleKey] = LabelStyle(12);
            resources[Device.Styles.ListItemTextStyleKey] = LabelStyle(16);
            resources[Device.Styles.ListItemDetailTextStyleKey] = LabelStyle(14);
            return resources;
        }

        private static Style LabelStyle(double fontSize)
        {
            var style = new Style(typeof(Label));
            style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = fontSize });
            return style;
        }
    }
}
