/*
 * Shows a full-screen page after email verification. The constructor hides the navigation bar,
 * logs the page view and adds a safe-area padding effect. The continue handler logs the tap and
 * sends a navigation message.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SELROZA.WearCalc.AnalyticsAndLogs;
using SELROZA.WearCalc.Messengers;
using SELROZA.WearCalc.ViewModels;

namespace SELROZA.WearCalc.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmailAddressVerified : ContentPage
    {
        public EmailAddressVerified()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            // Runs after InitializeComponent, so any Title set in the XAML is already applied when
            // logged.
            AppcenterAnalyticEvents.Instance.TrackNavigationToPage(this.Title);

            Effects.Add(Effect.Resolve("SELROZA.SafeAreaPaddingEffect"));
        }

        void EmailAddressVerifiedBtnContinue_Clicked(object sender, EventArgs e)
        {
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
            // The page does not navigate itself; whatever receives this message picks the next
            // page.
            NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_EmailAddressVerifiedBtnContinue_Clicked);
        }
    }
}
