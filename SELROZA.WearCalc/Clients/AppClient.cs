/*
 * Fetches the app's start-up data from the web service and passes it to the rest of the app
 * through the app-initialize messenger. GetStartUpData builds a GET query from config values, the
 * user's ids, the terms date and the runtime platform, then hands the response to ProcessResponse.
 * On a success status, ProcessResponse deserializes the JSON body and sends it with the given
 * message. A non-success status or any exception goes to the shared error handler and yields
 * false. One HttpClient, set up once in the private constructor, serves every call.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SELROZA.WearCalc.Configuration;
using SELROZA.WearCalc.ErrorHandling;
using SELROZA.WearCalc.Extensions;
using SELROZA.WearCalc.Messengers;
using SELROZA.WearCalc.Models;
using Xamarin.Forms;

namespace SELROZA.WearCalc.Clients
{
    public class AppClient
    {
        readonly HttpClient client;

        readonly AppInitializeMessenger messenger;
        readonly AppConfig appConfig;

        static readonly AppClient _instance = new AppClient();
        public static AppClient Instance { get { return _instance; } }

        private AppClient()
        {
            client = new HttpClient();
            // Caps buffered response content at 10,000,000 bytes, so a larger body throws and is
            // handled by the general catch in GetStartUpData.
            client.MaxResponseContentBufferSize = 10000000; 
            client.DefaultRequestHeaders.Authorization = ClientHelper.GetBasicAuth();
            // Two minutes; when a request runs past this, HttpClient raises TaskCanceledException,
            // which GetStartUpData catches.
            client.Timeout = new TimeSpan(0, 2, 0);
            messenger = AppInitializeMessenger.Instance;
            appConfig = AppConfig.Instance;
        }


        /// <summary>
        /// Returns ProcessResponse's result: true only for a success status whose start-up data was
        /// broadcast. Returns false on an error status or an exception, including a null u.
        /// </summary>
        public async Task<bool> GetStartUpData(User u, DateTime currentTermsDate)
        {
            try
            {
                // currentTermsDate travels as its Ticks count, the number of 100-nanosecond
                // intervals since 0001-01-01.
                var response = await client.GetAsync(appConfig.ServiceEndPointGetStartupData +
                                         "?appVersion=" + appConfig.AppVersion +
                                         "&appName=" + appConfig.AppName +
                                         "&userId=" + u.LongId.ToString() +
                                         "&regId=" + u.RegistrationId.ToString() +
                                         "&currentTermsDate=" + currentTermsDate.Ticks.ToString() +
                                         "&device=" + Device.RuntimePlatform);
  
                return await ProcessResponse<StartUpDTO>(response, AppInitializeMessenger.AppInitMessages.APP_CLIENT_RESPONSE_STARTUP_DATA);
            }
            catch (System.Threading.Tasks.TaskCanceledException ex)
            {
                SELROZAErrorHandling.HandleException(ex, true, SELROZAErrorHandling.UserFriendlyErrorMessage.ServerError);
            }
            catch(Exception ex)
            {
                SELROZAErrorHandling.HandleException(ex, true, SELROZAErrorHandling.UserFriendlyErrorMessage.ServerError);
            }

            return false;
        }

        async Task<bool> ProcessResponse<T>(HttpResponseMessage response, AppInitializeMessenger.AppInitMessages message)
        {
            // The body is read before the status check so the server's error text is available for
            // the toast and the exception message.
            string json = await response.Content.ReadAsStringAsync();

            if (!response.IsSuccessStatusCode)
            {
                Toaster.LongMessage(json);

                SELROZAErrorHandling.HandleException(new SELROZAException(json), true, SELROZAErrorHandling.UserFriendlyErrorMessage.ServerError);
                // Always false on this branch.
                return response.IsSuccessStatusCode;
            }


            // A malformed body throws here and reaches the general catch in GetStartUpData, so
            // nothing is sent.
            T result = JsonConvert.DeserializeObject<T>(json);
   

            messenger.Send<T>(message, result);

            return response.IsSuccessStatusCode;
        }

    }
}
