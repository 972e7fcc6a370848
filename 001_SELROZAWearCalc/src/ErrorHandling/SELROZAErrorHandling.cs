using System;
using System.Runtime.CompilerServices;
using SELROZA.WearCalc.Translations;
using SELROZA.WearCalc.AnalyticsAndLogs;
using Xamarin.Forms;
using System.Linq;

namespace SELROZA.WearCalc.ErrorHandling
{
    public static class SELROZAErrorHandling
    {
        public enum UserFriendlyErrorMessage
        {
            NetworkError,
            ServerError,
            ValidationError,
            CommonError
        }

        /// <summary>
        /// Being async void, the caller cannot await it, and the exception thrown when canContinue
        /// is false is never seen by the caller; it is raised on the synchronization context
        /// instead.
        /// </summary>
        public static async void HandleException(Exception ex, bool canContinue, UserFriendlyErrorMessage userMessage, [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int sourceLineNumber = 0, bool sendError = true)
        {
            if (sendError)
            {
                // The analytics event is logged before any dialog or throw, so it is recorded
                // whether or not the app can continue.
                AppcenterAnalyticEvents.Instance.LogExceptionEvent(memberName, ex);
            }
            string userErrorMessage = GetErrorMessage(userMessage);
            if (canContinue)
            {
                // The alert is shown on the topmost page of the main page's navigation stack; this
                // throws if the stack is empty.
                await Application.Current.MainPage.Navigation.NavigationStack.Last().DisplayAlert(Translator.Instance.Translate("ErrorMessagePopUpTitle"), userErrorMessage, Translator.Instance.Translate("ErrorMessageGoBackAndTryAgain"));
            }
            else
            {
                throw new SELROZAException(Translator.Instance.Translate("ErrorMessageAppCannotContinue"));
            }
        }

        static string GetErrorMessage(UserFriendlyErrorMessage userMessage)
        {
            switch (userMessage)
            {
                case UserFriendlyErrorMessage.CommonError:
                    return Translator.Instance.Translate("ErrorMessageCommonError");
                case UserFriendlyErrorMessage.NetworkError:
                    return Translator.Instance.Translate("ErrorMessageNoNetwork");
                case UserFriendlyErrorMessage.ServerError:
                    return Translator.Instance.Translate("ErrorMessageServerError");
                case UserFriendlyErrorMessage.ValidationError:
                    return Translator.Instance.Translate("ErrorMessageValidationError");
                // Any value not listed falls back to the common error text.
                default:
                    return Translator.Instance.Translate("ErrorMessageCommonError");
            }
        }

        public static async void HandleError(string message, UserFriendlyErrorMessage userMessage, bool sendError = true, string customErrorMessage = "", [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int sourceLineNumber = 0)
        {
            if (sendError)
            {
                SELROZAException exceptionToBeSubmitted = new SELROZAException(message);
                AppcenterAnalyticEvents.Instance.LogExceptionEvent(memberName, exceptionToBeSubmitted);
            }
            string userErrorMessage;
            // A custom message replaces the translated text only when it contains something other
            // than whitespace.
            if (string.IsNullOrWhiteSpace(customErrorMessage))
            {
                userErrorMessage = GetErrorMessage(userMessage);
            }
            else
            {
                userErrorMessage = customErrorMessage;
            }
            // Unlike HandleException, this always shows a dialog and never stops the app.
            await App.Navigation.CurrentPage.DisplayAlert(Translator.Instance.Translate("ErrorMessagePopUpTitle"), userErrorMessage, Translator.Instance.Translate("ErrorMessageGoBackAndTryAgain"));
        }
    }

    public class SELROZAException : Exception
    {
        public SELROZAException(string message) : base(message)
        {

        }
    }
}
