/*
 * Registered as the Xamarin.Forms dependency for IMessage, so the shared code's DependencyService
 * lookup reaches these Android toasts.
 */
using Android.App;
using Android.Widget;
using SELROZA.WearCalc.Android.Dependency;
using SELROZA.WearCalc.Dependency;

[assembly: Xamarin.Forms.Dependency(typeof(Message))]

namespace SELROZA.WearCalc.Android.Dependency
{
    /// <summary>
    /// Shows a message as a toast, long or short.
    /// </summary>
    public class Message : IMessage
    {
        public void LongAlert(string message)
        {
            // Application.Context is used rather than an activity, so a toast can be shown without
            // a reference to the current page.
            Toast.MakeText(Application.Context, message, ToastLength.Long).Show();
        }

        public void ShortAlert(string message)
        {
            Toast.MakeText(Application.Context, message, ToastLength.Short).Show();
        }
    }
}
