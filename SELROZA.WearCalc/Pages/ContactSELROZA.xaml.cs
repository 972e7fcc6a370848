/*
 * Contact page code-behind: it hides the navigation bar, logs the visit, adds the safe-area
 * padding effect, and on send only posts a ContactFormMessenger message, leaving the form's data
 * and the sending to whatever subscribes.
 */
using System;
using Xamarin.Forms;
using SELROZA.WearCalc.AnalyticsAndLogs;
using SELROZA.WearCalc.Messengers;
using SELROZA.WearCalc.Translations;

namespace SELROZA.WearCalc.Pages
{
    public partial class ContactSELROZA : ContentPage
    {
        public String TopHeaderText => Translator.Instance.Translate("ContactSELROZAPageTitle");

        public ContactSELROZA()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            // Runs after InitializeComponent, so a Title set in the page's XAML is already in
            // place when it is logged.
            AppcenterAnalyticEvents.Instance.TrackNavigationToPage(Title);

            Effects.Add(Effect.Resolve("SELROZA.SafeAreaPaddingEffect"));
        }

        private void ContactSELROZABtnSend_Clicked(object sender, EventArgs e)
        {
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
            ContactFormMessenger.Instance.Send(ContactFormMessenger.ContactFormMessages.SEND_CONTACTFORM_TO_BACKEND);
        }
    }
}
