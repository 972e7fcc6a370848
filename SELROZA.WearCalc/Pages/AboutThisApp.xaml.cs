/*
 * An about page whose constructor builds its XAML view, hides the navigation bar, logs the visit
 * and adds a safe-area padding effect. Two tap handlers each log the tapped control and open a
 * fixed web page in the system browser. Exceptions in these steps are caught and dropped, so a
 * failure leaves the page partly set up rather than crashing.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Xamarin.Essentials;
using SELROZA.WearCalc.AnalyticsAndLogs;
using SELROZA.WearCalc.Translations;

namespace SELROZA.WearCalc.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutThisApp : ContentPage
    {
        /// <summary>
        /// Computed on every read, so it follows the translator's current result for the key.
        /// </summary>
        public string TopHeaderText => Translator.Instance.Translate("AboutThisAppPageTitle");
        public AboutThisApp()
        {
            try
            {
                InitializeComponent();
                NavigationPage.SetHasNavigationBar(this, false);
                // Runs after InitializeComponent so Title holds whatever the XAML assigned.
                AppcenterAnalyticEvents.Instance.TrackNavigationToPage(this.Title);
                Effects.Add(Effect.Resolve("SELROZA.SafeAreaPaddingEffect"));
            }
            catch (Exception)
            {
            }
        }

        private void AboutThisAppLblHyperlink1_Tapped(object sender, EventArgs e)
        {
            try
            {
                // A sender that is not a View throws here, which skips opening the browser.
                AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
                // The returned task is not awaited, so the catch only sees errors raised before it
                // starts, such as from the cast or the Uri constructor.
                Browser.OpenAsync(new Uri("https://www.steel-vendor.example/products/brands/wear-plate"), BrowserLaunchMode.SystemPreferred);
            }
            catch (Exception)
            {
            }
        }

        private void AboutThisAppLblHyperlink2_Tapped(object sender, EventArgs e)
        {
            try
            {
                AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
                Browser.OpenAsync(new Uri("http://www.steel-vendor.example/support/calculators-and-tools"), BrowserLaunchMode.SystemPreferred);
            }
            catch (Exception)
            {
            }
        }
    }
}
