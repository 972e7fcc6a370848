using System.Linq;
using System.Threading.Tasks;
using SELROZA.WearCalc.Messengers;
using SELROZA.WearCalc.Pages;
using SELROZA.WearCalc.SharedState;
using SELROZA.WearCalc.Translations;
using Xamarin.Forms;
using static SELROZA.WearCalc.Messengers.NavigationMessenger.NavigationMessages;

namespace SELROZA.WearCalc.ViewModels
{
    /// <summary>
    /// Shows the page that each navigation message names: it pushes, pops, pops to the front
    /// page, or replaces the whole stack where the flow must not go back (start-up, onboarding).
    /// </summary>
    public class NavigationViewModel
    {
        private static INavigation Navigation => App.Navigation.Navigation;

        public NavigationViewModel()
        {
            // Start-up
            On(NAVIGATE_After_AppIsLoadedForFirstTimeOrUserNotYetRegistered, () => SetRoot(new Welcome()));
            On(NAVIGATE_After_AppIsLoadedAndAllInitialChecksAreOK, () => SetRoot(new FrontPage()));
            On(NAVIGATE_After_UserMustReadAndApproveUpdatedTermsAndConditions, () => SetRoot(new UpdatedTermsAndConditions()));
            On(NAVIGATE_After_ExistingUserMustVerifyHisEmail, () => Show(new VerifyEmailAddress()));
            On(NAVIGATE_After_RequiredToUpdateApp, () => App.Navigation.CurrentPage.DisplayAlert(
                Translator.Instance.Translate("RequiredToUpdateAppTitle"),
                Translator.Instance.Translate("RequiredToUpdateAppMessage"),
                Translator.Instance.Translate("RequiredToUpdateAppBtnText")));

            // Onboarding
            On(NAVIGATE_After_WelcomeBtnContinue_Clicked, () => Navigation.PushAsync(new TermsAndConditions()));
            On(NAVIGATE_After_TermsAndConditionsBtnContinue_Clicked, () => LocalState.Instance.CurrentUser?.EmailVerified == true
                ? SetRoot(new FrontPage())
                : Navigation.PushAsync(new RegisterUser()));
            On(NAVIGATE_After_NewUserMustVerifyHisEmail, () => Navigation.PushAsync(new VerifyEmailAddress()));
            On(NAVIGATE_After_UserIsUpdatedAndEmailIsVerified, () => SetRoot(new EmailAddressVerified()));
            On(NAVIGATE_After_EmailAddressVerifiedBtnContinue_Clicked, () => SetRoot(new FrontPage()));
            UserMessenger.Subscribe(this, UserMessenger.UserMessages.GO_BACK_FROM_VERIFY_EMAIL, () => GoBackFromVerifyEmail());

            // Templates and menu
            On(NAVIGATE_After_AppControlTemplateGoBack_Tapped, () => Navigation.PopAsync());
            On(NAVIGATE_After_AppControlTemplateOpenMenu_Tapped, () => Navigation.PushAsync(new MainMenu()));
            On(NAVIGATE_After_MainMenuLblAboutLink_Tapped, () => ReplaceCurrent(new AboutThisApp()));
            On(NAVIGATE_After_MainMenuLblContactUsLink_Tapped, () => ReplaceCurrent(new ContactSELROZA()));
            On(NAVIGATE_After_MainMenuLblSettingsLink_Tapped, () => OpenSettings(ReplaceCurrent));
            On(NAVIGATE_After_MainMenuLblTermsAndConditionsLink_Tapped, () => ReplaceCurrent(new ViewTermsAndConditions()));
            On(NAVIGATE_After_ContactFormSuccesfullySent, () => ReplaceCurrent(new ContactSELROZASent()));
            On(NAVIGATE_After_SettingsUpdate, () => Navigation.PopAsync());
            On(FORCE_SETTINGSPAGE_REFRESH, () =>
            {
                ((SettingsViewModel)Application.Current.Resources["UserVm"]).UpdateCurrentUser();
                return Task.CompletedTask;
            });

            // Calculation
            On(NAVIGATE_After_FrontPageBtnStartApp_Clicked, () => Navigation.PushAsync(new AppStep1()));
            On(NAVIGATE_After_AppStep1LblUnitSettingNotification_Tapped, () => OpenSettings(Navigation.PushAsync));
            On(NAVIGATE_After_AppStep1BtnNext_Clicked, () => Navigation.PushAsync(new AppStep2()));
            On(NAVIGATE_After_AppStep2BtnNext_Clicked, () => Navigation.PushAsync(new AppResults()));
            On(NAVIGATE_After_LoadCalculationFromDeviceStore, () => Navigation.PushAsync(new AppResults()));
            On(NAVIGATE_After_AppResultsLblActionShare_Tapped, () => Navigation.PushAsync(new AppShareResults()));
            On(NAVIGATE_After_AppResultsLblActionClose_Tapped, () => Navigation.PopToRootAsync());
        }

        private void On(NavigationMessenger.NavigationMessages message, System.Func<Task> navigate)
        {
            NavigationMessenger.Subscribe(this, message, async () => await navigate());
        }

        /// <summary>
        /// The start-up page is replaced; any other page gets the new one pushed on top.
        /// </summary>
        private static Task Show(Page page)
        {
            return Navigation.NavigationStack.Last() is InitializationPage ? SetRoot(page) : Navigation.PushAsync(page);
        }

        /// <summary>
        /// Shows the page and removes every page below it, so back cannot return there.
        /// </summary>
        private static async Task SetRoot(Page page)
        {
            await Navigation.PushAsync(page);
            foreach (var old in Navigation.NavigationStack.Where(p => p != page).ToList())
            {
                Navigation.RemovePage(old);
            }
        }

        /// <summary>
        /// Shows the page in place of the current one (the menu, or a sent form).
        /// </summary>
        private static async Task ReplaceCurrent(Page page)
        {
            var current = Navigation.NavigationStack.Last();
            await Navigation.PushAsync(page);
            Navigation.RemovePage(current);
        }

        private static Task OpenSettings(System.Func<Page, Task> show)
        {
            NavigationMessenger.Instance.Send(FORCE_SETTINGSPAGE_REFRESH);
            return show(new Settings());
        }

        /// <summary>
        /// Back to the page the address was entered on, or to a new registration page when
        /// verification was the first page.
        /// </summary>
        private static Task GoBackFromVerifyEmail()
        {
            return Navigation.NavigationStack.Count > 1 ? Navigation.PopAsync() : SetRoot(new RegisterUser());
        }
    }
}
