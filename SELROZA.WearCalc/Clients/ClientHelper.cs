/*
 * Shared helpers for the HTTP clients: a Basic auth header from AppConfig credentials, a
 * connectivity check and a translated no-connection alert.
 */
using System;
using System.Net.Http.Headers;
using System.Text;
using SELROZA.WearCalc.Configuration;
using SELROZA.WearCalc.Dependency;
using SELROZA.WearCalc.Translations;
using Xamarin.Forms;

namespace SELROZA.WearCalc.Clients
{
    public static class ClientHelper
    {
        public static AuthenticationHeaderValue GetBasicAuth()
        {
            var authUser = AppConfig.Instance.AuthUser;
            var authPass = AppConfig.Instance.AuthPass;
            UTF8Encoding encoder = new UTF8Encoding();
            // Credentials are joined as "user:password" and Base64-encoded from UTF-8, e.g. user
            // "a" and password "b" give "a:b" and the header value "Basic YTpi".
            byte[] toByte = encoder.GetBytes(authUser + ":" + authPass);
            return new AuthenticationHeaderValue("Basic", Convert.ToBase64String(toByte));
        }

        public static bool HasDataConnection()
        {
            return DependencyService.Get<INetworkStatus>().NetworkAvailable();
        }

        public static void NoConnectionErrorDialog(string message)
        {
            // DisplayAlert is not awaited, so this returns before the user dismisses the alert.
            Application.Current.MainPage.DisplayAlert(Translator.Instance.Translate("NoConnectionErrorTitle"), message, Translator.Instance.Translate("NoConnectionErrorBtnText"));
        }
    }
}
