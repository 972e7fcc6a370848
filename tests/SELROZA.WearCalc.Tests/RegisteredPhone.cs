using System;
using System.IO;
using Xunit;

namespace SELROZA.WearCalc.Tests
{
    /// <summary>
    /// A back end and a phone whose user has registered and verified the address through the
    /// app; tests start from a copy of that phone's data.
    /// </summary>
    public sealed class RegisteredPhone : IDisposable
    {
        public const string Email = "anna@mail.example";

        private readonly string home = Phone.NewHome();

        public RegisteredPhone()
        {
            BackEnd = new BackEnd();
            using (var phone = new Phone(home, BackEnd.Url))
            {
                Register(phone, BackEnd, Email);
            }
        }

        public BackEnd BackEnd { get; }

        /// <summary>
        /// Boots a phone holding the registered user's data and waits for the front page.
        /// </summary>
        public Phone Start()
        {
            var phone = Boot();
            phone.WaitForScreen("(FrontPage)");
            return phone;
        }

        /// <summary>
        /// Boots a phone holding the registered user's data.
        /// </summary>
        public Phone Boot()
        {
            var copy = Phone.NewHome();
            foreach (var file in Directory.GetFiles(home, "*", SearchOption.AllDirectories))
            {
                var target = Path.Combine(copy, Path.GetRelativePath(home, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            return new Phone(copy, BackEnd.Url);
        }

        /// <summary>
        /// Onboarding as a new user does it: welcome, terms, registration, the link in the mail.
        /// </summary>
        public static void Register(Phone phone, BackEnd backEnd, string email)
        {
            phone.WaitForScreen("WelcomeBtnContinue");
            phone.Do("tap WelcomeBtnContinue");
            phone.WaitForScreen("TermsAndConditionsBtnContinue");
            phone.Do("check TermsAndConditionsCheckBoxAgreeToTermsAndConditions", "tap TermsAndConditionsBtnContinue");
            FillRegistration(phone, email);
            phone.Do("tap RegisterBtnRegister");
            phone.WaitForScreen("(VerifyEmailAddress)");
            backEnd.FollowVerificationLink(email);
            phone.WaitForScreen("EmailAddressVerifiedBtnContinue");
            phone.Do("tap EmailAddressVerifiedBtnContinue");
            phone.WaitForScreen("(FrontPage)");
        }

        public static void FillRegistration(Phone phone, string email)
        {
            phone.WaitForScreen("RegisterBtnRegister");
            phone.Do("type RegisterEntryEmail " + email, "type RegisterEntryFirstName Anna", "type RegisterEntryLastName Berg",
                "type RegisterEntryCompany Mine AB", "pick RegisterPickerCountry 0");
        }

        public void Dispose()
        {
            BackEnd.Dispose();
        }
    }

    [CollectionDefinition("registered phone")]
    public class RegisteredPhoneCollection : ICollectionFixture<RegisteredPhone>
    {
    }
}
