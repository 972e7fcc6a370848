/*
 * Posts a contact form to the configured endpoint as JSON and reports the outcome as a bool and,
 * on success, through ContactFormMessenger. SendContactForm checks connectivity and serializes the
 * form directly. It then sends the form with one HttpClient configured in the private constructor.
 * ProcessResponse turns the HTTP status into the result. Timeouts and other exceptions are shown
 * as a server error and return false.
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

namespace SELROZA.WearCalc.Clients
{
    public class ContactFormClient
    {
        public static ContactFormClient Instance
        {
            get
            {
                return contactFormClient;
            }
        }
        /// <summary>
        /// The single instance comes from this static initializer and is exposed through Instance;
        /// the private constructor prevents any other instance.
        /// </summary>
        private static readonly ContactFormClient contactFormClient = new ContactFormClient();

        private readonly HttpClient client = new HttpClient();
        private readonly ContactFormMessenger messenger = ContactFormMessenger.Instance;
        private readonly AppConfig appConfig = AppConfig.Instance;

        private ContactFormClient()
        {
            client.MaxResponseContentBufferSize = 10000000;
            // Credentials enter the default header once, when the singleton is built, and apply to
            // every later request.
            client.DefaultRequestHeaders.Authorization = ClientHelper.GetBasicAuth();
            client.Timeout = TimeSpan.FromMinutes(2);
        }

        /// <summary>
        /// A non-success status returns false without broadcasting anything, so listeners hear only
        /// about successful sends; a success body is deserialized to T and sent under the given
        /// message.
        /// </summary>
        private async Task<bool> ProcessResponse<T>(HttpResponseMessage response, ContactFormMessenger.ContactFormMessages message)
        {
            var responseContent = await response.Content.ReadAsStringAsync();
            if (!response.IsSuccessStatusCode)
            {
                return response.IsSuccessStatusCode;
            }

            T model = JsonConvert.DeserializeObject<T>(responseContent);
            messenger.Send<T>(message, model);

            return response.IsSuccessStatusCode;
        }

        public async Task<bool> SendContactForm(ContactForm contactForm)
        {
            // When offline, the user gets a translated alert and no request is made.
            if (!ClientHelper.HasDataConnection())
            {
                ClientHelper.NoConnectionErrorDialog(Translator.Instance.Translate("SendContactFormNotAvailableOffline"));
                return false;
            }

            try
            {
                var content = new StringContent(JsonConvert.SerializeObject(contactForm));
                content.Headers.ContentType = MediaTypeHeaderValue.Parse("application/json");

                var response = await client.PostAsync(appConfig.ServiceEndpointSendContactForm, content);

                // With T as bool, a success body must be a JSON boolean; the returned bool is the
                // HTTP success flag.
                return await ProcessResponse<bool>(response, ContactFormMessenger.ContactFormMessages.CONTACTFORM_CLIENT_RESPONSE_CONTACTFORM_SENT);
            }
            catch (TaskCanceledException ex)
            {
                // A request exceeding the two-minute timeout arrives here as
                // TaskCanceledException.
                SELROZAErrorHandling.HandleException(ex, showDialog: true, userFriendlyErrorMessage: SELROZAErrorHandling.UserFriendlyErrorMessage.ServerError);
                return false;
            }
            catch (Exception ex)
            {
                SELROZAErrorHandling.HandleException(ex, showDialog: true, userFriendlyErrorMessage: SELROZAErrorHandling.UserFriendlyErrorMessage.ServerError);
                return false;
            }
        }

    }
}
