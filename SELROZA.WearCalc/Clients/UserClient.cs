/*
 * Sends user-account requests to a web service over HTTP: registering, updating, checking
 * existence and verification, and asking for emails to be resent. Each public method first checks
 * for a data connection and shows a translated offline dialog if there is none. It then builds
 * either a GET query string or a JSON POST body and passes the response to ProcessResponse.
 * ProcessResponse publishes the body through the shared UserMessenger, so callers get only a bool
 * and must listen on the messenger for the data itself. All requests share one HttpClient
 * configured in the private constructor, and every exception becomes false after HandleException
 * reports a server error.
 */
using Newtonsoft.Json;
using SELROZA.WearCalc.Configuration;
using SELROZA.WearCalc.ErrorHandling;
using SELROZA.WearCalc.Messengers;
using SELROZA.WearCalc.Models;
using SELROZA.WearCalc.Translations;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SELROZA.WearCalc.Clients
{
    public class UserClient
	{
		/// <summary>
		/// A single client serves the singleton's whole lifetime, so the headers and timeout set in
		/// the constructor apply to every request below.
		/// </summary>
		readonly HttpClient client = new HttpClient();
		readonly UserMessenger messenger = UserMessenger.Instance;
		readonly AppConfig appConfig = AppConfig.Instance;

		/// <summary>
		/// The constructor is private, so this instance is the only way in and every caller shares
		/// the same client, messenger and config.
		/// </summary>
		public static UserClient Instance { get; } = new UserClient();

		UserClient ()
		{
			// Buffered response bodies are capped at 10,000,000 bytes; a larger response makes the
			// request throw, which the methods' catch blocks turn into false.
			client.MaxResponseContentBufferSize = 10000000;
			// The basic authorization header is set once as a default header and sent with every
			// GET and POST this class makes.
			client.DefaultRequestHeaders.Authorization = ClientHelper.GetBasicAuth();
			// The timeout is 0 hours, 2 minutes and 0 seconds. A request running longer ends in
			// TaskCanceledException, which each method catches first.
			client.Timeout = new TimeSpan(0, 2, 0);
		}

		/// <summary>
		/// Reads the body as a string before looking at the status, so error bodies can be
		/// forwarded too. On a failure status the raw text goes out as USERCLIENT_RESPONSE_ERROR.
		/// On success it is deserialized to T and sent under the given message. A body that does
		/// not deserialize throws into the caller's catch block.
		/// </summary>
		async Task<bool> ProcessResponse<T> (HttpResponseMessage response, UserMessenger.UserMessages message)
		{
			var content = await response.Content.ReadAsStringAsync();

			if (response.IsSuccessStatusCode == false)
			{
				messenger.Send(UserMessenger.UserMessages.USERCLIENT_RESPONSE_ERROR, content);
				// The status is known to be unsuccessful here, so this always returns false and
				// nothing is deserialized.
				return response.IsSuccessStatusCode;
			}

			var responseObject = JsonConvert.DeserializeObject<T>(content);
			messenger.Send(message, responseObject);

			return response.IsSuccessStatusCode;
		}
		
	    /// <summary>
	    /// registers a user and returns true. If something goes wrong, it returns false
	    /// </summary>
	    /// <param name="u"></param>
	    /// <returns></returns>
		public async Task<bool> RegisterUser(User u)
		{
			// The connection check sits outside the try, so going offline shows only the dialog
			// and never reaches HandleException.
			if (ClientHelper.HasDataConnection() == false)
			{
				ClientHelper.NoConnectionErrorDialog(Translator.Instance.Translate("RegisterNotAvailabeOffline"));
				return false;
			}
			try
			{
				// These stamps are written onto the caller's User object itself before
				// serialization, so the caller sees the changed fields afterwards.
				u.AppName = AppConfig.Instance.AppName;
				u.DeviceIdiom = Device.Idiom.ToString();
				u.DeviceName = Device.RuntimePlatform;

				var json = JsonConvert.SerializeObject(u);
				var content = new StringContent(json);
				// StringContent otherwise labels the body as text/plain; parsing this value
				// replaces the whole content type with application/json.
				content.Headers.ContentType = MediaTypeHeaderValue.Parse("application/json");

				var response = await client.PostAsync(appConfig.ServiceEndpointRegisterUser, content);

				// The returned bool here is the HTTP success status, so a server error yields
				// false as well as the error message.
				return await ProcessResponse<User>(response, UserMessenger.UserMessages.USERCLIENT_RESPONSE_REGISTERED_USER);
			}
			catch (TaskCanceledException ex)
			{
				ex.HandleException(true, SELROZAErrorHandling.UserFriendlyErrorMessage.ServerError);
				return false;
			}
			catch (Exception ex)
			{
                 ex.HandleException(true, SELROZAErrorHandling.UserFriendlyErrorMessage.ServerError);
                return false;
			}
		}

	    /// <summary>
	    /// updates a user and returs true or false
	    /// </summary>
	    /// <param name="currentUser"></param>
	    /// <returns></returns>
		public async Task<bool> UpdateUser(User currentUser)
		{
			if (ClientHelper.HasDataConnection() == false)
			{
				ClientHelper.NoConnectionErrorDialog(Translator.Instance.Translate("UpdateUserNotAvailabeOffline"));
				return false;
			}

			try
			{	
				currentUser.AppName = AppConfig.Instance.AppName;
				currentUser.DeviceIdiom = Device.Idiom.ToString();
				currentUser.DeviceName = Device.RuntimePlatform;
				var json = JsonConvert.SerializeObject(currentUser);
				var content = new StringContent(json);
				content.Headers.ContentType = MediaTypeHeaderValue.Parse("application/json");

				var response = await client.PostAsync(appConfig.ServiceEndpointUpdateUser, content);
				// Like RegisterUser, this passes on ProcessResponse's result, so a failure status
				// returns false.
				return await ProcessResponse<User>(response, UserMessenger.UserMessages.USERCLIENT_RESPONSE_UPDATED_USER);
			}
			catch (TaskCanceledException ex)
			{
				ex.HandleException(true, SELROZAErrorHandling.UserFriendlyErrorMessage.ServerError);
				return false;
			}
			catch (Exception ex)
			{
                ex.HandleException(true, SELROZAErrorHandling.UserFriendlyErrorMessage.ServerError);
                return false;
			}
		}

	    /// <summary>
	    /// gets the user- data from the server to check if the email has been verified, returns true
	    /// if the request completes. If something goes wrong, the it returns false
	    /// </summary>
	    /// <param name="u"></param>
	    /// <returns></returns>
	    public async Task<bool> CheckEmailVerified(User u)
	    {
			if (ClientHelper.HasDataConnection() == false)
			{
				ClientHelper.NoConnectionErrorDialog(Translator.Instance.Translate("CheckEmailNotAvailabeOffline"));
				return false;
			}

			try
            {
                // The server's answer is deserialized as a bool and published as
                // USERCLIENT_RESPONSE_EMAIL_VERIFIED; the verification result never appears in the
                // return value.
                var response = await client.GetAsync(appConfig.ServiceEndpointGetUserEmailVerified + "?userId=" + u.LongId.ToString() + "&regId=" + u.RegistrationId.ToString());
                await ProcessResponse<bool>(response, UserMessenger.UserMessages.USERCLIENT_RESPONSE_EMAIL_VERIFIED);
                // Returns true whenever a response arrived, even with an error status. Callers
                // tell success from failure only by which message they receive.
                return true;
            }
            catch (TaskCanceledException ex)
            {
                ex.HandleException(true, SELROZAErrorHandling.UserFriendlyErrorMessage.ServerError);
                return false;
            }
            catch (Exception ex)
            {
                ex.HandleException(true, SELROZAErrorHandling.UserFriendlyErrorMessage.ServerError);
                return false;
            }
            
	    }

	    /// <summary>
	    /// checks if a user allready exists in database.
	    /// </summary>
	    /// <param name="email"></param>
	    /// <returns></returns>
	    public async Task<bool> UserExists(string email)
		{
			if (ClientHelper.HasDataConnection() == false)
			{
				ClientHelper.NoConnectionErrorDialog(Translator.Instance.Translate("RegisterNotAvailabeOffline"));
				return false;
			}
			try
			{
				// The email is URL-escaped, and a null email is sent as an empty email parameter
				// instead of throwing.
				var response = await client.GetAsync(appConfig.ServiceEndpointUserExists + "?email=" + Uri.EscapeDataString(email ?? string.Empty));
				// The returned true says only that the request completed, not that the user
				// exists; the answer arrives as a User under
				// USERCLIENT_RESPONSE_USER_EXISTS_IN_BACKEND.
				await ProcessResponse<User>(response, UserMessenger.UserMessages.USERCLIENT_RESPONSE_USER_EXISTS_IN_BACKEND);
				return true;
			}
			catch (TaskCanceledException ex)
			{
				ex.HandleException(true, SELROZAErrorHandling.UserFriendlyErrorMessage.ServerError);
                return false;
			}
			catch (Exception ex)
			{
                   ex.HandleException(true, SELROZAErrorHandling.UserFriendlyErrorMessage.ServerError);
                return false;
			}
		}

		/// <summary>
		/// Posts the stamped user to the register-existing endpoint and returns true once any
		/// response arrives. The outcome is delivered through
		/// USERCLIENT_RESPONSE_EXISTING_USER_REGISTER_ID, or as USERCLIENT_RESPONSE_ERROR on a
		/// failure status.
		/// </summary>
		public async Task<bool> RegisterExistingUser(User currentUser)
		{
			if (ClientHelper.HasDataConnection() == false)
			{
				ClientHelper.NoConnectionErrorDialog(Translator.Instance.Translate("RegisterNotAvailabeOffline"));
				return false;
			}

			try
			{
				currentUser.AppName = AppConfig.Instance.AppName;
				currentUser.DeviceIdiom = Device.Idiom.ToString();
				currentUser.DeviceName = Device.RuntimePlatform;

				var json = JsonConvert.SerializeObject(currentUser);
				var content = new StringContent(json);
				content.Headers.ContentType = MediaTypeHeaderValue.Parse("application/json");

				var response = await client.PostAsync(appConfig.ServiceEndpointRegisterExistingUser, content);

				await ProcessResponse<User>(response, UserMessenger.UserMessages.USERCLIENT_RESPONSE_EXISTING_USER_REGISTER_ID);
				return true;
			}
			catch (TaskCanceledException ex)
			{
				ex.HandleException(true, SELROZAErrorHandling.UserFriendlyErrorMessage.ServerError);
                return false;
			}
			catch (Exception ex)
			{
                  ex.HandleException(true, SELROZAErrorHandling.UserFriendlyErrorMessage.ServerError);
                return false;
			}
		}

	    /// <summary>
	    /// checks the registration of an already registered user and sends the locally stored
	    /// terms date and marketing date along with it.
	    /// </summary>
	    /// <param name="u"></param>
	    /// <returns></returns>
	    public async Task<bool> VerifyUserRegistration(User u)
		{
			if (ClientHelper.HasDataConnection() == false)
			{
				ClientHelper.NoConnectionErrorDialog(Translator.Instance.Translate("CheckRegistrationNotAvailabeOffline"));
				return false;
			}

			try
			{
			    // Both dates are sent as Ticks, counted in 100-nanosecond units.
			    // MarketingApprovedDate may be null; then the ?. yields null, and concatenation
			    // adds nothing, so the URL ends in "&marketingDate=" with no value.
			    var response = await client.GetAsync(appConfig.ServiceEndpointCheckExistingUserVerified + 
			                                         "?regId=" + u.RegistrationId.ToString() +
			                                         "&userId=" + u.LongId.ToString() +
			                                         "&termsDate=" + u.TermsApprovedDate.Ticks.ToString() +
			                                         "&marketingDate=" + u.MarketingApprovedDate?.Ticks.ToString());
					
				// The server's reply is published as a User under USERCLIENT_RESPONSE_VERIFY_USER,
				// and the method returns true whatever the status was.
				await ProcessResponse<User>(response, UserMessenger.UserMessages.USERCLIENT_RESPONSE_VERIFY_USER);
				return true;
			}
			catch (TaskCanceledException ex)
			{
				ex.HandleException(true, SELROZAErrorHandling.UserFriendlyErrorMessage.ServerError);
				return false;
			}
			catch (Exception ex)
			{
                  ex.HandleException(true, SELROZAErrorHandling.UserFriendlyErrorMessage.ServerError);
                return false;
			}
			
		}

	    /// <summary>
	    /// Asks the server to resend the registration email
	    /// </summary>
	    /// <param name="u"></param>
	    /// <returns></returns>
		public async Task<bool> ReSendRegEmail(User u)
		{
			if (ClientHelper.HasDataConnection() == false)
			{
				ClientHelper.NoConnectionErrorDialog(Translator.Instance.Translate("ReSendEmailNotAvailabeOffline"));
				return false;
			}
			try
			{
				// The email is escaped the same way as in UserExists, and a null email becomes an
				// empty parameter.
				var response = await client.GetAsync(appConfig.ServiceEndPointResendEmail + "?email=" + Uri.EscapeDataString(u.Email ?? string.Empty) + "&regId=" + u.RegistrationId.ToString() +
				                                     "&lang=" + u.Culture);
				
				// ReSendChangedEmailVerificationEmail publishes under this same
				// RESEND_EMAIL_RESPONSE message, so a listener cannot tell from the message alone
				// which request answered.
				await ProcessResponse<bool>(response, UserMessenger.UserMessages.RESEND_EMAIL_RESPONSE);
					
               return true;
			}
			catch (TaskCanceledException ex)
			{
				ex.HandleException(true, SELROZAErrorHandling.UserFriendlyErrorMessage.ServerError);
				return false;
			}
			catch (Exception ex)
			{
                 ex.HandleException(true, SELROZAErrorHandling.UserFriendlyErrorMessage.ServerError);
                return false;
			}
		}

        /// <summary>
        /// Signals server to send verification email when user has changed his/her email in app.
        /// </summary>
        /// <param name="u"></param>
        public async Task<bool> ReSendChangedEmailVerificationEmail(User u)
        {
            if (ClientHelper.HasDataConnection() == false)
            {
                ClientHelper.NoConnectionErrorDialog(Translator.Instance.Translate("ReSendEmailNotAvailabeOffline"));
                return false;
            }
            try
            {
                // Unlike ReSendRegEmail, this identifies the user by LongId and RegistrationId
                // rather than by email address.
                var response = await client.GetAsync(appConfig.ServiceEndPointResendEmailChangedEmail + "?userId=" + u.LongId.ToString() + "&regId=" + u.RegistrationId.ToString() +
                                                     "&lang=" + u.Culture);

                await ProcessResponse<bool>(response, UserMessenger.UserMessages.RESEND_EMAIL_RESPONSE);

                // As with the other GET calls, true means only that a response arrived; an error
                // status is reported solely through the messenger.
                return true;
            }
            catch (TaskCanceledException ex)
            {
                ex.HandleException(true, SELROZAErrorHandling.UserFriendlyErrorMessage.ServerError);
                return false;
            }
            catch (Exception ex)
            {
                ex.HandleException(true, SELROZAErrorHandling.UserFriendlyErrorMessage.ServerError);
                return false;
            }
        }
    }
}
