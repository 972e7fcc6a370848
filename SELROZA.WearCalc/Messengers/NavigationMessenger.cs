/*
 * Carries navigation events between parts of the app through Xamarin.Forms MessagingCenter, with
 * one shared instance as the sender. Each enum value becomes its name via Enum.GetName, and that
 * string is the message key. A send reaches a subscription only when both use the same enum value
 * and the same payload form: no data, or data of the same type T. Callbacks drop the sender
 * argument, so listeners receive only the payload, if any.
 */
using System;
using Xamarin.Forms;

namespace SELROZA.WearCalc.Messengers
{
    /// <summary>
    /// The private constructor leaves Instance as the only object, so every navigation message is
    /// sent with that one object as its sender.
    /// </summary>
    public class NavigationMessenger
    {
        ///
        /// Enum for the messages to send through the Navigation messenger
        ///
        public enum NavigationMessages
        {
            /// <summary>
            /// Member names, not numeric values, travel as message keys, so reordering members
            /// leaves routing unchanged, while renaming one changes the key for senders and
            /// subscribers together.
            /// </summary>
            NAVIGATE_After_AppResultsLblActionShareComplete,
            NAVIGATE_After_AppResultsLblActionShare_Tapped,
            NAVIGATE_After_VerifyEmailGoBack_Tapped,
            NAVIGATE_After_AppIsLoaded,
            NAVIGATE_After_AppIsLoadedForFirstTimeOrUserNotYetRegistered,
            NAVIGATE_After_AppIsLoadedAndAllInitialChecksAreOK,
            NAVIGATE_After_AppControlTemplateGoBack_Tapped,
            NAVIGATE_After_AppControlTemplateOpenMenu_Tapped,
            NAVIGATE_After_WelcomeBtnContinue_Clicked,
            NAVIGATE_After_TermsAndConditionsBtnContinue_Clicked,
            NAVIGATE_After_FrontPageBtnStartApp_Clicked,
            NAVIGATE_After_MainMenuLblAboutLink_Tapped,
            NAVIGATE_After_MainMenuLblContactUsLink_Tapped,
            NAVIGATE_After_MainMenuLblSettingsLink_Tapped,
            NAVIGATE_After_MainMenuLblTermsAndConditionsLink_Tapped,
            NAVIGATE_After_AppStep1BtnNext_Clicked,
            NAVIGATE_After_AppStep1LblUnitSettingNotification_Tapped,
            NAVIGATE_After_AppStep2BtnNext_Clicked,
            NAVIGATE_After_AppResultsLblActionClose_Tapped,
            NAVIGATE_After_EmailAddressVerifiedBtnContinue_Clicked,
            NAVIGATE_After_ContactFormSuccesfullySent,
            NAVIGATE_After_NewUserMustVerifyHisEmail,
            NAVIGATE_After_ExistingUserMustVerifyHisEmail,
            NAVIGATE_After_UserIsUpdatedAndEmailIsVerified,
            NAVIGATE_After_UserMustReadAndApproveUpdatedTermsAndConditions,
            NAVIGATE_After_LoadCalculationFromDeviceStore,
            NAVIGATE_After_RequiredToUpdateApp,
            NAVIGATE_After_SettingsUpdate,
            FORCE_SETTINGSPAGE_REFRESH
        }

        ///
        /// Default constructor
        ///
        private NavigationMessenger()
        {
        }

        /// <summary>
        /// Created once when the type is first used.
        /// </summary>
        public static NavigationMessenger Instance { get; } = new NavigationMessenger();

        /// <summary>
        ///     Send (notify subscribers of navigation messages enums)
        /// </summary>
        public void Send(NavigationMessages e)
        {
            // For example, Send(NavigationMessages.NAVIGATE_After_SettingsUpdate) posts the key
            // "NAVIGATE_After_SettingsUpdate" with no payload, so only subscriptions made through
            // the non-generic Subscribe receive it.
            MessagingCenter.Send(this, Enum.GetName(typeof(NavigationMessages), e));
        }

        /// <summary>
        ///     Subscribe to (listen for) navigation message enums
        /// </summary>
        public static void Subscribe(object subscriber, NavigationMessages e, Action callback)
        {
            // No source filter is passed, so any NavigationMessenger sender fires the callback.
            MessagingCenter.Subscribe<NavigationMessenger>(subscriber, Enum.GetName(typeof(NavigationMessages), e),
                a => callback());
        }

        /// <summary>
        ///     Subscribe to (listen for) navigation message enums, provide data
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="subscriber"></param>
        /// <param name="e"></param>
        /// <param name="callback"></param>
        public static void Subscribe<T>(object subscriber, NavigationMessages e, Action<T> callback)
        {
            // T must equal the type used in the matching Send<T>; a subscription for int never
            // receives a Send<string> on the same key.
            MessagingCenter.Subscribe<NavigationMessenger, T>(subscriber, Enum.GetName(typeof(NavigationMessages), e),
                (a, b) => callback(b));
        }

        /// <summary>
        ///     Send (notify subscribers of navigation messages enums)
        /// </summary>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        /// <param name="e">The e.</param>
        /// <param name="data">The data.</param>
        public void Send<T>(NavigationMessages e, T data)
        {
            // The payload goes only to subscriptions registered with this same T for this key.
            MessagingCenter.Send(this, Enum.GetName(typeof(NavigationMessages), e), data);
        }
    }
}
