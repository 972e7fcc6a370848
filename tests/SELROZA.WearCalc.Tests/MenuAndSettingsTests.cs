/*
 * Tests of the menu and the pages it opens, on a device against the shared fixture's back end.
 * Most tests reuse the fixture's registered phone. The settings and unit tests register a user of
 * their own, since they change that user's details on the back end. The contact and settings tests
 * check that what the phone sends arrives at the back end. The unit test then follows an open
 * calculation through a switch to imperial and back to metric.
 */
using Xunit;

namespace SELROZA.WearCalc.Tests
{
    /// <summary>
    /// The menu and the pages behind it (about, terms, contact form, settings), on the device
    /// against the back end stand-in.
    /// </summary>
    [Collection("registered phone")]
    public class MenuAndSettingsTests
    {
        private readonly RegisteredPhone registered;

        public MenuAndSettingsTests(RegisteredPhone registered)
        {
            this.registered = registered;
        }

        /// <summary>
        /// Each case pairs a menu link with the page name, in brackets, that the screen dump shows
        /// once the page is open.
        /// </summary>
        [Theory]
        [InlineData("MainMenuLblAboutLink", "(AboutThisApp)")]
        [InlineData("MainMenuLblContactUsLink", "(ContactSELROZA)")]
        [InlineData("MainMenuLblSettingsLink", "(Settings)")]
        [InlineData("MainMenuLblTermsAndConditionsLink", "(ViewTermsAndConditions)")]
        public void MenuLink_OpensItsPageAndBackReturns(string link, string page)
        {
            using (var phone = registered.Start())
            {
                phone.Do("tap AppControlTemplateOpenMenu");
                phone.WaitForScreen("(MainMenu)");
                phone.Do("tap " + link);
                // No alert may come up while the page loads, which would show a failed request
                // behind it.
                Assert.DoesNotContain("ALERT", phone.WaitForScreen(page));
                phone.Do("tap AppControlTemplateGoBack");
                phone.WaitForScreen("(FrontPage)");
            }
        }

        [Fact]
        public void AboutAndTerms_ShowTextsVersionAndStoredTermsAndOpenLinksInBrowser()
        {
            using (var phone = registered.Start())
            {
                phone.Do("tap AppControlTemplateOpenMenu", "tap MainMenuLblAboutLink");
                Assert.Contains("AboutThisAppLblVersion \"1.1.9\"", phone.WaitForScreen("What does the calculator do?"));
                // Tapping a link opens it in the browser, which the phone logs in its reply to the
                // tap.
                Assert.Contains("BROWSER: https://www.steel-vendor.example/products/brands/wear-plate", phone.Do("tap AboutThisAppLblHyperlink1"));
                phone.Do("tap AppControlTemplateGoBack", "tap AppControlTemplateOpenMenu", "tap MainMenuLblTermsAndConditionsLink");
                phone.WaitForScreen("These are the terms of use of WearCalc.");
                Assert.Contains("BROWSER: https://www.steel-vendor.example/privacy", phone.Do("tap TermsAndConditionsLblPrivacyPolicyHyperlink1"));
            }
        }

        [Fact]
        public void ContactForm_IsSentToBackEndAndConfirmed()
        {
            using (var phone = registered.Start())
            {
                phone.Do("tap AppControlTemplateOpenMenu", "tap MainMenuLblContactUsLink");
                // Send starts disabled while the message is empty.
                Assert.Matches("Button +ContactSELROZABtnSend .*\\[disabled\\]", phone.WaitForScreen("(ContactSELROZA)"));
                phone.Do("type ContactSELROZAEditorMessage Which plate for granite?", "toggle ContactSELROZASwitchWishToBeContacted", "tap ContactSELROZABtnSend");
                phone.WaitForScreen("(ContactSELROZASent)");
                // The back end logs the user's address, the contact type set by the switch and the
                // message; the question mark is escaped for the regex.
                registered.BackEnd.WaitFor("Email: " + RegisteredPhone.Email + "\\s+ContactType: IWishToBeContacted\\s+Message: Which plate for granite\\?");
            }
        }

        [Fact]
        public void SettingsUpdate_ReachesBackEndAndChangedEmailMustBeVerified()
        {
            using (var phone = StartNewUser("settings@mail.example"))
            {
                OpenSettings(phone);
                // A changed address is not taken at once: the phone moves to the verification page
                // until the link in the new mail is followed.
                phone.Do("type SettingsEntryEmail settings.new@mail.example", "tap UpdateBtnSettings");
                phone.WaitForScreen("(VerifyEmailAddress)");
                registered.BackEnd.FollowVerificationLink("settings.new@mail.example");
                phone.WaitForScreen("EmailAddressVerifiedBtnContinue");
            }
        }

        [Fact]
        public void UnitChange_ConvertsTheOpenCalculation()
        {
            using (var phone = StartNewUser("unit@mail.example"))
            {
                phone.Do("tap FrontPageBtnStartApp");
                phone.WaitForScreen("(AppStep1)");
                // The calculation is left at step 2 with a thickness of 50.8 mm, and the phone
                // goes back to step 1, where the notification label opens the settings.
                phone.Do("pick AppStep1PickerRockType 0", "pick AppStep1PickerReferenceSteel 0", "pick AppStep1PickerWearSteel 3", "tap AppStep1BtnNext");
                phone.WaitForScreen("(AppStep2)");
                phone.Do("pick AppStep2PickerComparisonMode 1", "type AppStep2CurrentThickness/CustomEntryWithStepperEntry 50.8", "tap AppControlTemplateGoBack");
                phone.WaitForScreen("(AppStep1)");
                phone.Do("tap AppStep1LblUnitSettingNotification");
                phone.WaitForScreen("(Settings)");
                // Picker index 1 selects imperial; the update confirms with an alert that is
                // accepted below.
                phone.Do("pick SettingsPickerUnit 1", "tap UpdateBtnSettings");
                phone.WaitForScreen("Your details have been updated");
                phone.Do("accept", "tap AppStep1BtnNext");
                var screen = phone.WaitForScreen("(AppStep2)");
                // 50.8 mm / 25.4 = 2 inches, so the open calculation was converted, not reset.
                Assert.Contains("AppStep2CurrentThickness/CustomEntryWithStepperEntry \"2\"", screen);
                Assert.Contains("AppStep2CurrentThickness/CustomEntryWithStepperUnitLbl \"in\"", screen);
                OpenSettings(phone);
                phone.Do("pick SettingsPickerUnit 0", "tap UpdateBtnSettings");
                phone.WaitForScreen("Your details have been updated");
                phone.Do("accept");
                screen = phone.WaitForScreen("(AppStep2)");
                // Switching back gives 2 * 25.4 = 50.8 mm, shown as 51, and the converted value
                // keeps Next enabled.
                Assert.Contains("AppStep2CurrentThickness/CustomEntryWithStepperEntry \"51\"", screen);
                Assert.Contains("AppStep2CurrentThickness/CustomEntryWithStepperUnitLbl \"mm\"", screen);
                Assert.Matches("Button +AppStep2BtnNext \"[^\"]*\"\\s*\n", screen);
            }
        }

        [Fact]
        public void MalformedEmail_KeepsUpdateDisabled()
        {
            using (var phone = registered.Start())
            {
                OpenSettings(phone);
                phone.Do("type SettingsEntryEmail anna.mail.example");
                // The validation message appears as soon as the malformed address is typed, and
                // Update stays disabled.
                Assert.Matches("Button +UpdateBtnSettings .*\\[disabled\\]", phone.WaitForScreen("Enter a valid e-mail address"));
            }
        }

        /// <summary>
        /// A phone of a user of its own, for the tests that change the user on the back end.
        /// </summary>
        private Phone StartNewUser(string email)
        {
            var phone = new Phone(Phone.NewHome(), registered.BackEnd.Url);
            RegisteredPhone.Register(phone, registered.BackEnd, email);
            return phone;
        }

        private static void OpenSettings(Phone phone)
        {
            phone.Do("tap AppControlTemplateOpenMenu", "tap MainMenuLblSettingsLink");
            phone.WaitForScreen("UpdateBtnSettings");
        }
    }
}
