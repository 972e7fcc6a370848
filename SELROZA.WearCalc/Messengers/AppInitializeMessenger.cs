using System;
using Xamarin.Forms;

namespace SELROZA.WearCalc.Messengers
{
    public class AppInitializeMessenger
    {
        ///
        /// Enum for the messages to send through the AppInitialize messenger
        ///
        public enum AppInitMessages
        {
            APP_INITIALIZE,
            APP_CLIENT_RESPONSE_STARTUP_DATA
        }

        ///
        /// Default constructor
        ///
        private AppInitializeMessenger()
        {
        }

        /// <summary>
        /// Senders must use this single instance. Subscriptions filter on the sender type, not on
        /// the instance, so any instance would be heard, but the constructor is private to keep
        /// one.
        /// </summary>
        public static AppInitializeMessenger Instance { get; } = new AppInitializeMessenger();

        /// <summary>
        ///     Send (notify subscribers of AppInitialize message enums)
        /// </summary>
        public void Send(AppInitMessages e)
        {
            // The message key is the enum member's name. For example, APP_INITIALIZE is sent as
            // "APP_INITIALIZE". A value outside the enum has no name and yields a null key.
            MessagingCenter.Send(this, Enum.GetName(typeof(AppInitMessages), e));
        }

        /// <summary>
        ///     Subscribe to (listen for) AppInitialize message enums
        /// </summary>
        public static void Subscribe(object subscriber, AppInitMessages e, Action callback)
        {
            // This only hears the parameterless Send. A Send<T> with the same enum value uses a
            // different key and never reaches this callback.
            MessagingCenter.Subscribe<AppInitializeMessenger>(subscriber, Enum.GetName(typeof(AppInitMessages), e),
                a => callback());
        }

        /// <summary>
        ///     Send (notify subscribers of AppInitialize message enums)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="e"></param>
        /// <param name="data"></param>
        public void Send<T>(AppInitMessages e, T data)
        {
            MessagingCenter.Send(this, Enum.GetName(typeof(AppInitMessages), e), data);
        }

        /// <summary>
        ///     Subscribe to (listen for) AppInitialize message enums, provide data
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="subscriber"></param>
        /// <param name="e"></param>
        /// <param name="callback"></param>
        public static void Subscribe<T>(object subscriber, AppInitMessages e, Action<T> callback)
        {
            // T must match the sender's T exactly for the callback to run. Data sent with another
            // type is dropped silently.
            MessagingCenter.Subscribe<AppInitializeMessenger, T>(subscriber,
                Enum.GetName(typeof(AppInitMessages), e), (a, b) => callback(b));
        }
    }
}
