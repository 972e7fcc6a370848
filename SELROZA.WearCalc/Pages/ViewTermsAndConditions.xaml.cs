/*
 * Shows a translated terms-and-conditions page without a navigation bar and logs the visit.
 * Tapping the privacy-policy hyperlink logs the tap and opens a translated address in the system
 * browser.
 */
using System;
using SELROZA.WearCalc.Translations;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELROZA.WearCalc.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ViewTermsAndConditions : ContentPage
	{
		/// <summary>
		/// The header text is looked up through the translator on every read, so it follows the
		/// current language.
		/// </summary>
		public string TopHeaderText => Translator.Instance.Translate("ViewTermsAndConditionsPageTitle");

		public ViewTermsAndConditions()
		{
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);
            AnalyticsAndLogs.AppcenterAnalyticEvents.Instance.TrackNavigationToPage(Title);
            Effects.Add(Effect.Resolve("SELROZA.SafeAreaPaddingEffect"));
        }

        private void TermsAndConditionsLblPrivacyPolicyHyperlink1_Tapped(Object sender, EventArgs e)
        {
            try
            {
                AnalyticsAndLogs.AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
                // The catch covers errors raised before OpenAsync returns, such as a translated
                // address that the Uri constructor rejects. Such errors are dropped without
                // notice.
                Xamarin.Essentials.Browser.OpenAsync(
                    new System.Uri(Translator.Instance.Translate("TermsAndConditionsLblPrivacyPolicyHyperlink1NavigationURL")),
                    Xamarin.Essentials.BrowserLaunchMode.SystemPreferred);
            }
            catch (Exception)
            {
            }

        }
    }
}
