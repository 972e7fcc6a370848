// Stands in for Xamarin.Forms.Forms (Init) and FormsAppCompatActivity of
// Xamarin.Forms.Platform.Android: Init starts the device runtime that Forms core needs, and the
// activity loads the app and passes Android's lifecycle on to it.
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// The activity that Init was called with.
        /// </summary>
        public static Context Context { get; private set; }

        /// <summary>
        /// Makes the calling thread the UI thread (unless it already runs the main Looper), gives
        /// Forms its platform services and registers the renderers and dependencies of this
        /// assembly and of the activity's assembly.
        /// </summary>
        public static void Init(Context activity, Bundle bundle)
        {
            if (IsInitialized)
            {
                return;
            }
            Context = activity;
            Looper looper = Looper.MainLooper != null && Looper.MainLooper.IsCurrentThread
                ? Looper.MainLooper
                : Looper.PrepareMainLooper();
            Device.PlatformServices = new AndroidPlatformServices(looper);
            Device.Info = new AndroidDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlags(new string[0]);
            // DependencyService scans these once, on its first use, and caches what it misses.
            Registrar.ExtraAssemblies = new[] { typeof(Forms).Assembly, activity.GetType().Assembly };
            DependencyService.Register<ISystemResourcesProvider, ResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            IsInitialized = true;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        private Application _application;
        private bool _started;
        private bool _stopped;

        /// <summary>
        /// The back key goes to the shown page first; the activity finishes only when nothing
        /// handles it.
        /// </summary>
        public override void OnBackPressed()
        {
            if (Platform.Current != null && Platform.Current.SendBackButtonPressed())
            {
                return;
            }
            base.OnBackPressed();
        }

        protected void LoadApplication(Application application)
        {
            _application = application ?? throw new ArgumentNullException(nameof(application));
            Application.Current = application;
            Platform.Load(this, application);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (_application == null)
            {
                return;
            }
            if (!_started)
            {
                _started = true;
                _application.SendStart();
            }
            else if (_stopped)
            {
                _stopped = false;
                _application.SendResume();
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
            if (_application != null)
            {
                _stopped = true;
                _application.SendSleep();
            }
        }
    }
}
