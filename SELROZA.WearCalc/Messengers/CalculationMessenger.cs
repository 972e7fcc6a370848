using System;
using Xamarin.Forms;

namespace SELROZA.WearCalc.Messengers
{
    public class CalculationMessenger
    {
        ///
        /// Enum for the messages to send through the Calculation messenger
        ///
        public enum CalcMessages
        {
            CALCULATION_CLIENT_RESPONSE_ERROR,
            CALCULATION_CLIENT_RESPONSE_RESULTS_SHARED,
            SHARE_CALC_RESULTS,
            CALCULATION_VIEW_CHANGED,
            CLEAR_CALCULATION,
            GET_STORED_CALCULATIONS_FROM_DEVICE_STORE,
            SAVE_CURRENT_CALCULATION_TO_DEVICE_STORE,
            DELETE_CALCULATION_FROM_DEVICE_STORE,
            LOAD_CALCULATION_FROM_DEVICE_STORE,
            CALC_SERVICE_LIFE_DECREASE,
            CALC_SERVICE_LIFE_INCREASE,
            CALCULATION_RESULT_UPDATED
        }

        ///
        /// The calculation pages, sent as int with CALCULATION_VIEW_CHANGED
        ///
        public enum CalcViews
        {
            FRONTPAGE = 0,
            INTROPAGE = 1,
            APPRESULTS = 3
        }

        ///
        /// Default constructor
        ///
        private CalculationMessenger()
        {
        }

        /// <summary>
        /// Both Send and Subscribe key on the CalculationMessenger type, so all traffic in this
        /// channel must go through this instance.
        /// </summary>
        public static CalculationMessenger Instance { get; } = new CalculationMessenger();

        /// <summary>
        ///     Send (notify subscribers of result messages enums)
        /// </summary>
        public void Send(CalcMessages e)
        {
            // The enum member name is the wire key. Renaming a member changes the key for both
            // sides together, but any code matching the raw string would stop receiving.
            MessagingCenter.Send(this, Enum.GetName(typeof(CalcMessages), e));
        }

        /// <summary>
        ///     Subscribe to (listen for) result message enums
        /// </summary>
        public static void Subscribe(object subscriber, CalcMessages e, Action callback)
        {
            // This receives only payload-less sends. If a message is sent with data, the
            // subscriber must use Subscribe<T> with the same T.
            MessagingCenter.Subscribe<CalculationMessenger>(subscriber, Enum.GetName(typeof(CalcMessages), e),
                a => callback());
        }

        /// <summary>
        ///     Send (notify subscribers of result messages enums)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="e"></param>
        /// <param name="data"></param>
        public void Send<T>(CalcMessages e, T data)
        {
            // The payload type becomes part of the delivery key. For example, Send<string> reaches
            // only Subscribe<string> for the same message.
            MessagingCenter.Send(this, Enum.GetName(typeof(CalcMessages), e), data);
        }

        /// <summary>
        ///     Subscribe to (listen for) result message enums, provide data
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="subscriber"></param>
        /// <param name="e"></param>
        /// <param name="callback"></param>
        public static void Subscribe<T>(object subscriber, CalcMessages e, Action<T> callback)
        {
            // The sender argument is discarded, so callbacks see only the payload. A mismatch
            // between T here and the sender's T means no call and no error.
            MessagingCenter.Subscribe<CalculationMessenger, T>(subscriber, Enum.GetName(typeof(CalcMessages), e),
                (a, b) => callback(b));
        }
    }
}
