using System;
using Xamarin.Forms;

namespace SELROZA.WearCalc.Messengers
{
    public class ContactFormMessenger
    {
        ///
        /// Enum for the messages to send through the Contactform messenger
        ///
        public enum ContactFormMessages
        {
            CONTACTFORM_CLIENT_RESPONSE_CONTACTFORM_SENT,
            SEND_CONTACTFORM_TO_BACKEND
        }

        ///
        /// Default constructor
        ///
        private ContactFormMessenger()
        {
        }

        /// <summary>
        /// This is the single sender instance. The constructor is private, and subscribers listen
        /// on the ContactFormMessenger type.
        /// </summary>
        public static ContactFormMessenger Instance { get; } = new ContactFormMessenger();

        /// <summary>
        ///     Send (notify subscribers of messages enums)
        /// </summary>
        public void Send(ContactFormMessages e)
        {
            // The enum member name is used as the message key. For example,
            // SEND_CONTACTFORM_TO_BACKEND is sent as "SEND_CONTACTFORM_TO_BACKEND".
            MessagingCenter.Send(this, Enum.GetName(typeof(ContactFormMessages), e));
        }

        /// <summary>
        ///     Subscribe to (listen for) message enums
        /// </summary>
        public static void Subscribe(object subscriber, ContactFormMessages e, Action callback)
        {
            // This matches only the parameterless Send. A send with data under the same enum value
            // does not invoke this callback.
            MessagingCenter.Subscribe<ContactFormMessenger>(subscriber, Enum.GetName(typeof(ContactFormMessages), e),
                a => callback());
        }

        /// <summary>
        ///     Send (notify subscribers of messages enums)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="e"></param>
        /// <param name="data"></param>
        public void Send<T>(ContactFormMessages e, T data)
        {
            // T is inferred from data and becomes part of the delivery key. A subscriber
            // registered with a different T will not receive this message.
            MessagingCenter.Send(this, Enum.GetName(typeof(ContactFormMessages), e), data);
        }

        /// <summary>
        ///     Subscribe to (listen for) message enums, provide data
        /// </summary>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        /// <param name="subscriber">The subscriber.</param>
        /// <param name="e">The e.</param>
        /// <param name="callback">The callback.</param>
        public static void Subscribe<T>(object subscriber, ContactFormMessages e, Action<T> callback)
        {
            // The callback gets only the payload. Types must match exactly, or the message is
            // silently skipped.
            MessagingCenter.Subscribe<ContactFormMessenger, T>(subscriber, Enum.GetName(typeof(ContactFormMessages), e),
                (a, b) => callback(b));
        }
    }
}
