using SELROZA.WearCalc.AnalyticsAndLogs;
using SELROZA.WearCalc.Messengers;
using SELROZA.WearCalc.Translations;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELROZA.WearCalc.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdatedTermsAndConditions : ContentPage
    {
        /// <summary>
        /// Title comes from the XAML, so InitializeComponent must run before the page-view tracking
        /// call below.
        /// </summary>
        public UpdatedTermsAndConditions()
        {
            InitializeComponent();

            // Remove Navigation Bar
            NavigationPage.SetHasNavigationBar(this, false);

            // Track navigation to this view
            AppcenterAnalyticEvents.Instance.TrackNavigationToPage(Title);

            // Apply SafeArea Padding Effect
            Effects.Add(Xamarin.Forms.Effect.Resolve("SELROZA.SafeAreaPaddingEffect"));
        }

        /// <summary>
        /// Continue button for agreeing the Terms And Conditions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TermsAndConditionsBtnContinue_Clicked(object sender, EventArgs e)
        {
            // Send and track analytics event
            AppcenterAnalyticEvents.Instance.TrackTapControl(sender as View);

            // The checkbox state is checked again here, not just through the button's IsEnabled
            // binding. With the box unticked, the tap is still tracked but nothing else happens.
            if (TermsAndConditionsCheckBoxAgreeToTermsAndConditions.IsChecked)
            {
                // Approval is sent before the navigation message, so listeners record the
                // acceptance before the next page appears.
                UserMessenger.Instance.Send(UserMessenger.UserMessages.USER_APPROVED_UPDATED_TERMS_AND_CONDITIONS);
                NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_TermsAndConditionsBtnContinue_Clicked);
            }
        }

        /// <summary>
        /// Opens the full privacy policy in the system browser. The URL is looked up per language
        /// through the translator. Any exception, such as a malformed URL, is swallowed so a bad
        /// link never crashes the page. OpenAsync is not awaited, so failures inside the browser
        /// launch itself are not caught here.
        /// </summary>
        private void TermsAndConditionsLblPrivacyPolicyHyperlink1_Tapped(object sender, EventArgs e)
        {
            try
            {
                // Send and track analytics event
                AppcenterAnalyticEvents.Instance.TrackTapControl(sender as View);

                // Open a web page to the Privacy Policy
                Browser.OpenAsync(new Uri(Translator.Instance.Translate(@"TermsAndConditionsLblPrivacyPolicyHyperlink1NavigationURL")), BrowserLaunchMode.SystemPreferred);

            }
            catch (Exception) { }
        }
    }
}
