using System;
using Xamarin.Forms;

namespace SELROZA.WearCalc.Messengers
{
    public class TermsMessenger
    {
        ///
        /// Enum for the messages to send through the Terms messenger
        ///
        public enum TermsMessages
        {
            APP_LOADING_INITIALIZE_TERMS_DATA,
            TERMS_CLIENT_RESPONSE_TERMS_FROM_BACKEND,
            TERMSVM_TO_APPINITIALIZEVM_TERMS_FROM_DEVICE_STORE
        }

        ///
        /// Default constructor
        ///
        private TermsMessenger()
        {
        }

        /// <summary>
        /// The private constructor makes this the sole sender. Subscriptions match on the
        /// TermsMessenger type.
        /// </summary>
        public static TermsMessenger Instance { get; } = new TermsMessenger();

        /// <summary>
        ///     Send (notify subscribers of Terms message enums)
        /// </summary>
        public void Send(TermsMessages e)
        {
            // The key is the enum member's name, so the enum value and its string stay tied. A
            // value not defined in the enum produces a null key.
            MessagingCenter.Send(this, Enum.GetName(typeof(TermsMessages), e));
        }

        /// <summary>
        ///     Subscribe to (listen for) Terms message enums
        /// </summary>
        public static void Subscribe(object subscriber, TermsMessages e, Action callback)
        {
            // This only hears sends without a payload. The data-carrying Send<T> is keyed
            // separately.
            MessagingCenter.Subscribe<TermsMessenger>(subscriber, Enum.GetName(typeof(TermsMessages), e),
                a => callback());
        }

        /// <summary>
        ///     Send (notify subscribers of Terms message enums)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="e"></param>
        /// <param name="data"></param>
        public void Send<T>(TermsMessages e, T data)
        {
            // The payload's static type T joins the message name in the key. Subscribers must use
            // the identical T.
            MessagingCenter.Send(this, Enum.GetName(typeof(TermsMessages), e), data);
        }

        /// <summary>
        ///     Subscribe to (listen for) Terms message enums, provide data
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="subscriber"></param>
        /// <param name="e"></param>
        /// <param name="callback"></param>
        public static void Subscribe<T>(object subscriber, TermsMessages e, Action<T> callback)
        {
            // The sender is dropped and only the payload is passed on. If T differs from the
            // sender's T, nothing arrives and no error is raised.
            MessagingCenter.Subscribe<TermsMessenger, T>(subscriber, Enum.GetName(typeof(TermsMessages), e),
                (a, b) => callback(b));
        }
    }
}
