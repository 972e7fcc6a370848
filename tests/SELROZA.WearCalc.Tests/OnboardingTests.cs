/*
 * Tests of start-up and onboarding on a device. Some tests use the shared fixture's registered
 * phone and back end. Others start a back end of their own when they change its settings for good
 * or need an empty one. The terms test writes newer settings to the shared back end and restores
 * the defaults in a finally block, so later tests see the usual settings. Registration checks
 * cover a new user, a known address and invalid input.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace SELROZA.WearCalc.Tests
{
    /// <summary>
    /// Start-up checks and onboarding, on the device against the back end stand-in.
    /// </summary>
    [Collection("registered phone")]
    public class OnboardingTests
    {
        private readonly RegisteredPhone registered;

        public OnboardingTests(RegisteredPhone registered)
        {
            this.registered = registered;
        }

        [Fact]
        public void FirstRun_RegistersVerifiesAndReachesFrontPage()
        {
            // A back end of its own keeps the new user out of the shared one.
            using (var backEnd = new BackEnd())
            using (var phone = new Phone(Phone.NewHome(), backEnd.Url))
            {
                RegisteredPhone.Register(phone, backEnd, "new@mail.example");
                Assert.Contains("FrontPageBtnStartApp", phone.Do("screen"));
            }
        }

        [Fact]
        public void SecondStart_GoesStraightToFrontPage()
        {
            using (var phone = registered.Start())
            {
                // A registered phone must not pass through the welcome page, checked across the
                // whole output, not just the last screen.
                Assert.DoesNotContain("(Welcome)", phone.Output);
            }
        }

        [Fact]
        public void NewerTerms_MustBeApprovedBeforeFrontPage()
        {
            // A later terms date in the settings makes the stored terms outdated for the
            // registered user.
            File.WriteAllText(registered.BackEnd.SettingsPath, BackEnd.DefaultSettings.Replace("2024-01-01", "2030-01-01"));
            try
            {
                using (var phone = registered.Boot())
                {
                    phone.WaitForScreen("(UpdatedTermsAndConditions)");
                    phone.Do("check TermsAndConditionsCheckBoxAgreeToTermsAndConditions", "tap TermsAndConditionsBtnContinue");
                    phone.WaitForScreen("(FrontPage)");
                }
            }
            finally
            {
                // Restored even on failure, so other tests against the shared back end are not
                // asked to approve terms again.
                File.WriteAllText(registered.BackEnd.SettingsPath, BackEnd.DefaultSettings);
            }
        }

        [Fact]
        public void OldAppVersion_GetsTheUpdateAlertAndGoesNoFurther()
        {
            using (var backEnd = new BackEnd())
            {
                // Raising this version in the settings of a back end of its own makes start-up
                // stop on the initialization page.
                File.WriteAllText(backEnd.SettingsPath, BackEnd.DefaultSettings.Replace("\"1.0.0\"", "\"9.0.0\""));
                using (var phone = new Phone(Phone.NewHome(), backEnd.Url))
                {
                    var screen = phone.WaitForScreen("Update required");
                    Assert.Contains("(InitializationPage)", screen);
                }
            }
        }

        [Fact]
        public void KnownEmail_RegistersThisDeviceForTheExistingUser()
        {
            using (var phone = new Phone(Phone.NewHome(), registered.BackEnd.Url))
            {
                phone.WaitForScreen("WelcomeBtnContinue");
                phone.Do("tap WelcomeBtnContinue", "check TermsAndConditionsCheckBoxAgreeToTermsAndConditions", "tap TermsAndConditionsBtnContinue");
                RegisteredPhone.FillRegistration(phone, RegisteredPhone.Email);
                phone.Do("tap RegisterBtnRegister");
                // The resend option is hidden at first and appears only after "Can't find the
                // e-mail?" is tapped.
                Assert.DoesNotContain("Send again", phone.WaitForScreen("(VerifyEmailAddress)"));
                phone.Do("tap \"Can't find the e-mail?\"");
                phone.WaitForScreen("Send again");
                // A second tap on the same label hides the option again, checked after a pause.
                Assert.DoesNotContain("Send again", phone.Do("tap \"Can't find the e-mail?\"", "wait 1000", "screen"));
            }
            // The count runs over the shared back end's whole output, so mail to this address from
            // the fixture's own registration counts too.
            Assert.Equal(2, Regex.Matches(registered.BackEnd.Output, "MAIL to: " + RegisteredPhone.Email).Count);
        }

        [Theory]
        [InlineData("")]
        [InlineData("anna.mail.example")]
        public void EmptyOrMalformedEmail_KeepsRegisterDisabled(string email)
        {
            using (var phone = new Phone(Phone.NewHome(), registered.BackEnd.Url))
            {
                phone.WaitForScreen("WelcomeBtnContinue");
                phone.Do("tap WelcomeBtnContinue", "check TermsAndConditionsCheckBoxAgreeToTermsAndConditions", "tap TermsAndConditionsBtnContinue");
                RegisteredPhone.FillRegistration(phone, email);
                // Both an empty address and one without an "@" leave Register disabled.
                Assert.Matches("Button +RegisterBtnRegister .*\\[disabled\\]", phone.Do("screen"));
            }
        }
    }
}
