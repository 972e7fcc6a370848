// Stands in for an Android phone that starts the app: it runs the main Looper on its own thread
// and creates, starts and resumes the app's launcher activity on it, as Android does.
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.OS;
using Xamarin.Forms.Platform.Android;

namespace WearCalc.Device
{
    public sealed class Phone
    {
        private Phone(Looper looper, Activity activity)
        {
            Looper = looper;
            Activity = activity;
        }

        public Looper Looper { get; }

        public Activity Activity { get; }

        public Platform Platform
        {
            get { return Platform.Current; }
        }

        /// <summary>
        /// Finds the [Activity(MainLauncher = true)] class of the app assembly and runs
        /// OnCreate(null), OnStart and OnResume on the UI thread.
        /// </summary>
        public static Phone Boot(Assembly appAssembly)
        {
            Type activityType = appAssembly.GetTypes().FirstOrDefault(t =>
                typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            if (activityType == null)
            {
                throw new InvalidOperationException(appAssembly.GetName().Name + " has no [Activity(MainLauncher = true)] class.");
            }
            // A phone always has the app's data folder; .NET names it only once it exists.
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            Looper looper = Looper.StartMainLooper();
            Activity activity = looper.Send(() =>
            {
                var created = (Activity)Activator.CreateInstance(activityType);
                created.PerformCreate(null);
                created.PerformStart();
                created.PerformResume();
                return created;
            });
            var phone = new Phone(looper, activity);
            phone.Settle();
            return phone;
        }

        /// <summary>
        /// Lets the UI thread bring the screen up to date and run the work that is queued.
        /// </summary>
        public void Settle()
        {
            for (int i = 0; i < 10; i++)
            {
                Looper.Send(() => Platform?.Refresh());
                if (Looper.PendingCount == 0)
                {
                    return;
                }
            }
        }

        public void Shutdown()
        {
            Looper.Quit();
        }
    }
}
