/*
 * Posts a calculation to the share endpoint as JSON and reports the outcome as a bool and through
 * CalculationMessenger. ShareCalculation checks connectivity, builds the DTO with ResultHelper,
 * posts it with one long-lived HttpClient, and hands the response to ProcessResponse.
 * ProcessResponse broadcasts either the error body or the deserialized payload. Exceptions are
 * shown to the user as a server error and return false.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SELROZA.WearCalc.Configuration;
using SELROZA.WearCalc.ErrorHandling;
using SELROZA.WearCalc.Messengers;
using SELROZA.WearCalc.Models;
using SELROZA.WearCalc.Translations;
using SELROZA.WearCalc.WearCalc.BL;

namespace SELROZA.WearCalc.Clients
{
    public class CalculationClient
    {
        /// <summary>
        /// One HttpClient serves every request, so the limits and header set in the constructor
        /// apply to all of them.
        /// </summary>
        private readonly HttpClient client = new HttpClient();
        private readonly CalculationMessenger messenger = CalculationMessenger.Instance;
        private readonly AppConfig appConfig = AppConfig.Instance;

        public static CalculationClient Instance { get; } = new CalculationClient();

        private CalculationClient()
        {
            // Caps buffered response bodies at 10,000,000 bytes; a larger response fails the
            // request and ends in the general catch below.
            client.MaxResponseContentBufferSize = 10000000;
            // The Basic auth header is computed once here, so credentials changed in AppConfig
            // afterwards are not picked up.
            client.DefaultRequestHeaders.Authorization = ClientHelper.GetBasicAuth();
            client.Timeout = TimeSpan.FromMinutes(2);
        }

        public async Task<bool> ShareCalculation(Models.Calculation calc, string shareToEmail, Guid userId)
        {
            if (!ClientHelper.HasDataConnection())
            {
                ClientHelper.NoConnectionErrorDialog(Translator.Instance.Translate("ShareNotAvailabeOffline"));
                return false;
            }

            try
            {
                var content = new StringContent(JsonConvert.SerializeObject(ResultHelper.ResultToDTO(calc, shareToEmail, userId)));
                content.Headers.ContentType = MediaTypeHeaderValue.Parse("application/json");

                var response = await client.PostAsync(appConfig.ServiceEndPointShareCalculation, content);

                // With bool as T, a success body must deserialize as a JSON boolean; the returned
                // value is the HTTP success flag, not that boolean.
                return await ProcessResponse<bool>(response, CalculationMessenger.CalcMessages.CALCULATION_CLIENT_RESPONSE_RESULTS_SHARED);
            }
            catch (TaskCanceledException ex)
            {
                // Exceeding the two-minute timeout surfaces as TaskCanceledException and is
                // reported as a server error.
                SELROZAErrorHandling.HandleException(ex, showDialog: true, userFriendlyErrorMessage: SELROZAErrorHandling.UserFriendlyErrorMessage.ServerError);
                return false;
            } 
            catch (Exception ex)
            {
                SELROZAErrorHandling.HandleException(ex, showDialog: true, userFriendlyErrorMessage: SELROZAErrorHandling.UserFriendlyErrorMessage.ServerError);
                return false;
            }
        }

        /// <summary>
        /// On failure the raw body goes out as CALCULATION_CLIENT_RESPONSE_ERROR; on success the
        /// body is deserialized to T and sent under the given message, so listeners get at most one
        /// of the two.
        /// </summary>
        private async Task<bool> ProcessResponse<T>(HttpResponseMessage response, CalculationMessenger.CalcMessages message)
        {
            var responseContent = await response.Content.ReadAsStringAsync();
            if (!response.IsSuccessStatusCode)
            {
                messenger.Send<string>(CalculationMessenger.CalcMessages.CALCULATION_CLIENT_RESPONSE_ERROR, responseContent);
                return response.IsSuccessStatusCode;
            }

            T model = JsonConvert.DeserializeObject<T>(responseContent);
            messenger.Send<T>(message, model);

            return response.IsSuccessStatusCode;
        }
    }
}
