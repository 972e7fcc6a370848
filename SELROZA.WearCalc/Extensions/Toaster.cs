using SELROZA.WearCalc.Dependency;
using Xamarin.Forms;

namespace SELROZA.WearCalc.Extensions
{
    /// <summary>
    /// Shows a toast through the platform's IMessage.
    /// </summary>
    public static class Toaster
    {
        public static void LongMessage(string message)
        {
            DependencyService.Get<IMessage>().LongAlert(message);
        }
    }
}
