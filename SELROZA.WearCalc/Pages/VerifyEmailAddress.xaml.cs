/*
 * Shows a page for verifying an email address. The constructor starts continuous verification
 * through a UserMessenger message. GoBack_Tapped stops that verification and then asks to go back,
 * and the resend button requests a new email.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using SELROZA.WearCalc.AnalyticsAndLogs;
using SELROZA.WearCalc.Messengers;
using SELROZA.WearCalc.CustomUIControls;

namespace SELROZA.WearCalc.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VerifyEmailAddress : ContentPage
    {
        public VerifyEmailAddress ()
        {
            InitializeComponent ();

            NavigationPage.SetHasNavigationBar(this, false);

            AppcenterAnalyticEvents.Instance.TrackNavigationToPage(this.Title);

            // This start message is paired with the stop message sent in GoBack_Tapped.
            UserMessenger.Instance.Send(UserMessenger.UserMessages.CONTINOUS_VERIFY_USER_EMAIL_START);

            this.Effects.Add(Effect.Resolve("SELROZA.SafeAreaPaddingEffect"));
        }

        private static void GoBack_Tapped(object sender, EventArgs e)
        {
            // The stop is sent before the go-back message, so verification ends before navigation
            // is requested.
            UserMessenger.Instance.Send(UserMessenger.UserMessages.CONTINOUS_VERIFY_USER_EMAIL_STOP);
            UserMessenger.Instance.Send(UserMessenger.UserMessages.PICKER_LOCK);

            UserMessenger.Instance.Send(UserMessenger.UserMessages.GO_BACK_FROM_VERIFY_EMAIL);
        }

        private void VerifyEmailAddressBtnReSendEmail_OnClicked(object sender, EventArgs e)
        {
            // The cast requires sender to be a View; any other sender throws InvalidCastException
            // before the resend message is sent.
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);

            UserMessenger.Instance.Send(UserMessenger.UserMessages.RESEND_EMAIL);
        }
    }
}
