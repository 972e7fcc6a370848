/*
 * Sends hand-picked usage and error events to App Center: page navigations and control taps go to
 * Analytics.TrackEvent, and handled exceptions go to Crashes.TrackError. One shared instance
 * records its construction time, and navigation and tap events report the minutes elapsed since
 * then, together with the runtime platform and device idiom. Each method wraps its work in a catch
 * that hands failures to the shared error handler, so a failed tracking call is logged rather than
 * propagated to the caller.
 */
using System;
using System.Collections.Generic;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using SELROZA.WearCalc.ErrorHandling;
using Xamarin.Forms;

namespace SELROZA.WearCalc.AnalyticsAndLogs
{
    /// <summary>
    /// Helper class for manually tracked Appcenter event data:
    /// page navigation, control taps and handled exceptions.
    /// </summary>
    public class AppcenterAnalyticEvents
    {

        /// <summary>
        /// The constructor is private, so every caller goes through this instance and shares one
        /// initialization timestamp.
        /// </summary>
        public static AppcenterAnalyticEvents Instance { get; } = new AppcenterAnalyticEvents();

        /// <summary>
        /// Local time at construction; MinutesFromAppInit is measured from here, not from any later
        /// app start or page load.
        /// </summary>
        private readonly DateTime initializationTimestamp;

        private AppcenterAnalyticEvents()
        {
            this.initializationTimestamp = DateTime.Now;
        }

        /// <summary>
        /// Tracks navigation from one page to another
        /// </summary>
        public void TrackNavigationToPage(string pageName)
        {
            try
            {
                DateTime now = DateTime.Now;
                // Elapsed time as fractional minutes: 90 seconds after construction gives
                // TotalMinutes 1.5. It is sent through ToString(), so it is formatted with the
                // current culture, such as "1.5" or "1,5".
                TimeSpan timeSpanFromInitialization = now.Subtract(this.initializationTimestamp);

                Analytics.TrackEvent(
                    "NavigationTo",
                    new Dictionary<string, string>{
                      { "Page", pageName},
                      { "DeviceRuntimePlatform", Device.RuntimePlatform},
                      { "DeviceIdiom", Device.Idiom.ToString()},
                      { "MinutesFromAppInit", timeSpanFromInitialization.TotalMinutes.ToString()},
                    }
                );
            }
            catch (Exception exception)
            {
                // Failures, including one from the analytics call itself, are logged here instead
                // of being rethrown.
                SELROZAErrorHandling.HandleException(exception, logResult: true);
            }
        }

        /// <summary>
        /// Tracks element click event and sends it to Appcenter
        /// NOTE!!! Button.AutomationId must be provided for this view in Button-XAML
        /// </summary>
        /// <param name="tappedView">Clicked element from which Id is Sent</param>
        public void TrackTapControl(View tappedView)
        {
            try
            {
                DateTime now = DateTime.Now;
                TimeSpan timeSpanFromInitialization = now.Subtract(this.initializationTimestamp);
                // A null tappedView throws on GetType and lands in the catch, so no event is sent.
                // ElementName is whatever AutomationId holds, so the view must set it for taps to
                // be told apart.
                Analytics.TrackEvent(
                    "tapControl",
                    new Dictionary<string, string>{
                      { "TappedElementType", tappedView.GetType().ToString()},
                      { "ElementName", tappedView.AutomationId},
                      { "DeviceRuntimePlatform", Device.RuntimePlatform},
                      { "DeviceIdiom", Device.Idiom.ToString()},
                      { "MinutesFromAppInit", timeSpanFromInitialization.TotalMinutes.ToString()},
                    }
                );
            } catch (Exception exception)
            {
                SELROZAErrorHandling.HandleException(exception, logResult: true);
            }
        }

        /// <summary>
        /// Tracks error and sends it to Appcenter
        /// </summary>
        public void LogExceptionEvent(string exceptionParentMethodIdentifier, Exception exception)
        {
            try
            {
                // The message goes through GetMessage to be shortened. The UTC timestamp is
                // formatted with the current culture. A null exception throws here and is handled
                // by the catch below.
                var errorProps = new Dictionary<string, string>
                {
                    {"exceptionParentMethodIdentifier", exceptionParentMethodIdentifier},
                    {"Message", GetMessage(exception.Message)},
                    {"TimeStampUniversal", DateTime.Now.ToUniversalTime().ToString()},
                    { "DeviceRuntimePlatform", Device.RuntimePlatform},
                    { "DeviceIdiom", Device.Idiom.ToString()},
                };

                Crashes.TrackError(exception, errorProps);
            } catch (Exception e )
            {
                SELROZAErrorHandling.HandleException(e, logResult: true);
            }
        }

        /// <summary>
        /// Returns at most the first 125 characters. A 200-character message yields characters 0 to
        /// 124, and a message of 125 characters or fewer is returned unchanged.
        /// </summary>
        private static string GetMessage(string exceptionMessage)
        {
            if (exceptionMessage.Length > 125)
            {
                return exceptionMessage.Substring(0, 125);
            } 
            return exceptionMessage;
        }
    }
}
