/*
 * Shows the welcome page without a navigation bar, logs the page view and button taps to App
 * Center analytics, and leaves the move to the next page to a navigation message.
 */
using SELROZA.WearCalc.AnalyticsAndLogs;
using SELROZA.WearCalc.Messengers;
using Xamarin.Forms.Xaml;

namespace SELROZA.WearCalc.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Welcome : Xamarin.Forms.ContentPage
    {
        public Welcome()
        {
            InitializeComponent();
            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
            // Runs after InitializeComponent so that any Title set in the XAML is the one tracked.
            AppcenterAnalyticEvents.Instance.TrackNavigationToPage(Title);

            //Needed Margins on iPhone X-series
            Effects.Add(Xamarin.Forms.Effect.Resolve("SELROZA.SafeAreaPaddingEffect"));
        }

        void WelcomeBtnContinue_Clicked(object sender, System.EventArgs e)
        {
            AppcenterAnalyticEvents.Instance.TrackTapControl(sender as Xamarin.Forms.View);
            // The page does not navigate itself; whoever handles this message picks the next page.
            NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_WelcomeBtnContinue_Clicked);
        }
    }
}
