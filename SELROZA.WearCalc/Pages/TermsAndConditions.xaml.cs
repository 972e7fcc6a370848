/*
 * Code-behind for a terms page without a navigation bar: the continue button does nothing until
 * the agreement checkbox is ticked, then publishes the approval through the user messenger and
 * asks the navigation messenger to move on. A privacy label opens a translated address in the
 * system browser. Both handlers log the tapped view first.
 */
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
    public partial class TermsAndConditions : ContentPage
    {
        public TermsAndConditions()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // Runs after InitializeComponent, so Title holds any value the XAML sets.
            AppcenterAnalyticEvents.Instance.TrackNavigationToPage(Title);
            Effects.Add(Effect.Resolve("SELROZA.SafeAreaPaddingEffect"));
        }

        private void TermsAndConditionsBtnContinue_Clicked(object sender, EventArgs e)
        {
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
            if (TermsAndConditionsCheckBoxAgreeToTermsAndConditions.IsChecked == true)
            {
                // Item1 is always false here; Item2 is always true, since this branch runs only
                // when the box is checked.
                Tuple<bool, bool> didApproveTermsAndConditions = Tuple.Create(false, TermsAndConditionsCheckBoxAgreeToTermsAndConditions.IsChecked);
                // The approval message goes out before navigation is requested.
                UserMessenger.Instance.Send(UserMessenger.UserMessages.USER_APPROVED_TERMS_AND_CONDITIONS_AND_MARKETING, didApproveTermsAndConditions);
                NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_TermsAndConditionsBtnContinue_Clicked);
            }
        }

        private void TermsAndConditionsLblPrivacyPolicyHyperlink1_Tapped(object sender, EventArgs e)
        {
            try
            {
                AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
                // A translation that is not a valid absolute URI makes the Uri constructor throw;
                // the empty catch swallows it and the page stays put.
                Browser.OpenAsync(new Uri(Translator.Instance.Translate("TermsAndConditionsLblPrivacyPolicyHyperlink1NavigationURL")), BrowserLaunchMode.SystemPreferred);
            }
            catch (Exception)
            {
            }
        }
    }
}
