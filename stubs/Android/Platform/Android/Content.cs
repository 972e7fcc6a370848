// Stands in for Android.Content and Android.Content.Res of Xamarin.Android: Context with its
// system services and resources, and the dialog button types.
using System;
using System.Collections.Generic;
using Android.Content.Res;
using Android.Net;

namespace Android.Content
{
    /// <summary>
    /// Access to the app's resources and the system services.
    /// </summary>
    public abstract class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";

        public virtual Resources Resources
        {
            get { return Resources.System; }
        }

        public virtual Context ApplicationContext
        {
            get { return Android.App.Application.Context; }
        }

        /// <summary>
        /// The service of that name, or null for a service that the stand-in phone lacks.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name)
        {
            return name == ConnectivityService ? new ConnectivityManager() : null;
        }
    }

    public enum DialogButtonType
    {
        Neutral = -3,
        Negative = -2,
        Positive = -1,
    }

    public sealed class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }
}

namespace Android.Content.Res
{
    /// <summary>
    /// Resource lookup by name; only the platform ids that the stand-in's views carry exist.
    /// </summary>
    public sealed class Resources : Java.Lang.Object
    {
        private static readonly Dictionary<string, int> s_identifiers = new Dictionary<string, int>
        {
            { "android:id/message", 0x0102000b },
            { "android:id/button1", 0x01020019 },
            { "android:id/button2", 0x0102001a },
            { "android:id/button3", 0x0102001b },
            { "android:id/alertTitle", 0x01020283 },
            { "android:layout/simple_list_item_1", Android.Resource.Layout.SimpleListItem1 },
        };

        private Resources()
        {
        }

        public static Resources System { get; } = new Resources();

        /// <summary>
        /// The id of the named resource, or 0 when there is none.
        /// </summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            int id;
            return s_identifiers.TryGetValue(defPackage + ":" + defType + "/" + name, out id) ? id : 0;
        }
    }
}
