/*
 * Wraps Xamarin.Forms MessagingCenter so that senders and subscribers meet on a UserMessages value
 * instead of a raw string, and the enum member's name becomes the message key. Every send goes out
 * from the single Instance as sender, and every subscription listens for UserMessenger senders. A
 * payload Send<T> reaches only handlers registered through Subscribe<T> with the same T. A plain
 * Send reaches only the parameterless Subscribe.
 */
using System;
namespace SELROZA.WearCalc.Messengers
{
    public class UserMessenger
    {
        public static UserMessenger Instance { get; } = new UserMessenger();
        private UserMessenger()
        {
        }

        public void Send(UserMessages e)
        {
            // Enum.GetName turns UserMessages.RESEND_EMAIL into the key "RESEND_EMAIL".
            Xamarin.Forms.MessagingCenter.Send(this, System.Enum.GetName(typeof(UserMessages), e));
        }

        public static void Subscribe(object subscriber, UserMessages e, Action callback)
        {
            // The sender argument is dropped, so the callback learns nothing about who sent. The
            // subscriber object is what MessagingCenter keys the registration on.
            Xamarin.Forms.MessagingCenter.Subscribe<UserMessenger>(subscriber, System.Enum.GetName(typeof(UserMessages), e), (a) =>
            {
                callback();
            });
        }

        public void Send<T>(UserMessages e, T data)
        {
            Xamarin.Forms.MessagingCenter.Send(this, System.Enum.GetName(typeof(UserMessages), e), data);
        }

        public static void Subscribe<T>(object subscriber, UserMessages e, Action<T> callback)
        {
            Xamarin.Forms.MessagingCenter.Subscribe<UserMessenger, T>(subscriber, System.Enum.GetName(typeof(UserMessages), e), (a, b) =>
            {
                callback(b);
            });
        }

        /// <summary>
        /// Keys come from member names, so renaming a member changes its key while reordering
        /// members does not.
        /// </summary>
        public enum UserMessages
        {
            CONTINOUS_VERIFY_USER_EMAIL_STOP,
            CONTINOUS_VERIFY_USER_EMAIL_START,
            RESEND_EMAIL,
            RESEND_EMAIL_RESPONSE,
            USERCLIENT_RESPONSE_GET_USER,
            APP_LOADING_INITIALIZE_USER_DATA,
            APP_LOADING_USERDATA_FROM_BACKEND,
            CHECK_IF_EMAIL_ALREADY_EXISTS_IN_BACKEND,
            CHECK_IF_EMAIL_VERIFIED_IN_BACKEND,
            REGISTER_NEW_USER,
            UPDATE_USER,
            UPDATE_USER_SELECTED_UNIT,
            REGISTER_EXISTING_USER,
            USER_APPROVED_TERMS_AND_CONDITIONS_AND_MARKETING,
            USER_APPROVED_UPDATED_TERMS_AND_CONDITIONS,
            USERCLIENT_RESPONSE_REGISTERED_USER,
            USERCLIENT_RESPONSE_UPDATED_USER,
            USERCLIENT_RESPONSE_VERIFY_USER,
            USERCLIENT_RESPONSE_EMAIL_VERIFIED,
            USERCLIENT_RESPONSE_USER_EXISTS_IN_BACKEND,
            USERCLIENT_RESPONSE_EXISTING_USER_REGISTER_ID,
            USERCLIENT_RESPONSE_ERROR,
            USERVM_TO_NAVIGATIONVM_USER,
            USERVM_TO_APPINITIALIZEVM_USER_FROM_DEVICE_STORE,
            GO_BACK_FROM_VERIFY_EMAIL,
            RELEASE_PICKER_LOCK,
            PICKER_LOCK,
            REGISTER_USER_FOCUS_EMAILENTRY
        }

    }

}
