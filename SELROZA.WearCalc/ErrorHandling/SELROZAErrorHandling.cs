/*
 * Turns exceptions and error conditions into analytics reports and a translated alert on the
 * current page. Both handlers get the alert text from GetErrorMessage, which translates a
 * UserFriendlyErrorMessage value through Translator.Instance. HandleException extends Exception
 * and finds the top page through Application.Current.MainPage's navigation stack. HandleError
 * takes a plain message, wraps it in a SELROZAException for reporting, and shows the alert on
 * App.Navigation.CurrentPage. Both are async void, so a call returns at the first await without
 * waiting for the alert to close.
 */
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
        /// Being async void, the caller cannot await it, and the exception thrown when showDialog
        /// is false is never seen by the caller; it is raised on the synchronization context
        /// instead. With logResult the exception is only written to the log: no analytics, dialog
        /// or throw, so a failing analytics call cannot come back here.
        /// </summary>
        public static async void HandleException(this Exception ex, bool showDialog = true, UserFriendlyErrorMessage userFriendlyErrorMessage = UserFriendlyErrorMessage.CommonError, [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int sourceLineNumber = 0, bool sendError = true, bool logResult = false)
        {
            if (logResult)
            {
                Console.WriteLine("Handled exception in " + memberName + ": " + ex);
                return;
            }
            if (sendError)
            {
                AppcenterAnalyticEvents.Instance.LogExceptionEvent(memberName, ex);
            }
            string userErrorMessage = GetErrorMessage(userFriendlyErrorMessage);
            if (showDialog)
            {
                // Last() on the navigation stack picks the topmost pushed page; Enumerable.Last
                // throws InvalidOperationException on an empty sequence.
                await Application.Current.MainPage.Navigation.NavigationStack.Last().DisplayAlert(Translator.Instance.Translate("ErrorMessagePopUpTitle"), userErrorMessage, Translator.Instance.Translate("ErrorMessageGoBackAndTryAgain"));
            }
            else
            {
                // Only the translated text is carried, so the original ex is not attached as an
                // inner exception.
                throw new SELROZAException(Translator.Instance.Translate("ErrorMessageAppCannotContinue"));
            }
        }

        /// <summary>
        /// Any value outside the four named members, such as an integer cast to the enum, falls to
        /// default and gives the same text as CommonError.
        /// </summary>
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
                default:
                    return Translator.Instance.Translate("ErrorMessageCommonError");
            }
        }

        /// <summary>
        /// Here logResult defaults to true and means "report to analytics". In HandleException the
        /// same name means "only write to the console".
        /// </summary>
        public static async void HandleError(string message, UserFriendlyErrorMessage userMessage, bool logResult = true, string customErrorMessage = "", string logMessage = "", [CallerMemberName] string memberName = "", [CallerFilePath] string sourceFilePath = "", [CallerLineNumber] int sourceLineNumber = 0)
        {
            if (logResult)
            {
                // A non-empty logMessage replaces message in the report. For example, message
                // "timeout" with logMessage "" is reported as "timeout". The message itself never
                // reaches the alert.
                SELROZAException exceptionToBeSubmitted = new SELROZAException(string.IsNullOrEmpty(logMessage) ? message : logMessage);
                AppcenterAnalyticEvents.Instance.LogExceptionEvent(memberName, exceptionToBeSubmitted);
            }
            string userErrorMessage;
            // A whitespace-only customErrorMessage such as "  " counts as absent and falls back to
            // the translated text. The check on logMessage above uses IsNullOrEmpty instead, so
            // whitespace there is reported as given.
            if (string.IsNullOrWhiteSpace(customErrorMessage))
            {
                userErrorMessage = GetErrorMessage(userMessage);
            }
            else
            {
                userErrorMessage = customErrorMessage;
            }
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
