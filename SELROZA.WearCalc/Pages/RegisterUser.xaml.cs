using System;
using SELROZA.WearCalc.AnalyticsAndLogs;
using SELROZA.WearCalc.Messengers;
using SELROZA.WearCalc.Validations;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELROZA.WearCalc.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterUser : ContentPage
    {
        /// <summary>
        /// The address and profile of a new user; the view model checks whether the back end
        /// knows the address and registers the user or a new registration of that user.
        /// </summary>
        public RegisterUser()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            AppcenterAnalyticEvents.Instance.TrackNavigationToPage(Title);
            Effects.Add(Effect.Resolve("SELROZA.SafeAreaPaddingEffect"));
        }

        private void RegisterBtnRegister_Clicked(object sender, EventArgs e)
        {
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
            if (EntryValidator.ValidateFields(EmailValidator) && EntryValidator.ValidateFields(RegisterEntryFirstName) && EntryValidator.ValidateFields(RegisterEntryLastName) && EntryValidator.ValidateFields(RegisterEntryCompany))
            {
                UserMessenger.Instance.Send(UserMessenger.UserMessages.CHECK_IF_EMAIL_ALREADY_EXISTS_IN_BACKEND);
            }
        }
    }
}
