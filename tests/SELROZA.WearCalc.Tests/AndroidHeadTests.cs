/*
 * Tests of the Android head that drive a whole app on a phone through text commands and read back
 * its screen dump, native view details and log. Every test but one starts a new phone against the
 * shared fixture's back end and disposes it when done. The offline test switches the phone's
 * network off and on. The server-error test instead points a phone at a local port where nothing
 * listens. Back-end mail is checked through the fixture's output once the phone is gone.
 */
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using SELROZA.WearCalc.Android.Dependency;
using SELROZA.WearCalc.Translations;
using Xunit;

namespace SELROZA.WearCalc.Tests
{
    /// <summary>
    /// The Android head on the device: its renderers, the network status behind the clients'
    /// offline path, and the server-error handling.
    /// </summary>
    [Collection("registered phone")]
    public class AndroidHeadTests
    {
        /// <summary>
        /// Injected by xUnit as the fixture of the "registered phone" collection, so the same back
        /// end serves every class in that collection.
        /// </summary>
        private readonly RegisteredPhone registered;

        public AndroidHeadTests(RegisteredPhone registered)
        {
            this.registered = registered;
        }

        [Fact]
        public void PickerListDialog_ChoiceSetsSelectedIndexAndCancelLeavesIt()
        {
            using (var phone = OpenRegistration())
            {
                // Tapping the picker opens its list dialog and does not change the value, so the
                // first screen check only looks for the dialog title.
                phone.Do("tap RegisterPickerUnit");
                Assert.Contains("LIST DIALOG \"Select unit\"", phone.Do("screen"));
                phone.Do("choose 1");
                // Choosing item 1 shows "in" with the position "1/2", which is the second of two
                // entries.
                Assert.Matches("Picker +RegisterPickerUnit \"in\" .* 1/2", phone.Do("screen"));
                // Reopening and cancelling must leave the earlier choice; the same pattern is
                // matched again and the dialog must be gone.
                phone.Do("tap RegisterPickerUnit", "cancel");
                var screen = phone.Do("screen");
                Assert.Matches("Picker +RegisterPickerUnit \"in\" .* 1/2", screen);
                Assert.DoesNotContain("LIST DIALOG", screen);
            }

            // A renderer that never got its native control is disposed without an error.
            new CustomPickerRenderer(global::Android.App.Application.Context).Dispose();
        }

        [Fact]
        public void EntryRenderer_ClearsBackgroundAndTakesFiveOffBottomPadding()
        {
            using (var phone = OpenRegistration())
            {
                var native = phone.Do("native RegisterEntryEmail");
                Assert.Contains("native RegisterEntryEmail: CustomEntryRenderer", native);
                Assert.Contains("background: ColorDrawable(#00000000)", native);
                // The bottom padding of 7 is the 12 of the other sides less five.
                Assert.Contains("padding: 12,12,12,7", native);
            }
        }

        [Fact]
        public void OfflineRegistration_ShowsOfflineAlertAndSendsNothing()
        {
            const string email = "offline@mail.example";
            using (var phone = OpenRegistration())
            {
                RegisteredPhone.FillRegistration(phone, email);
                // The network goes off before the tap, so the registration request meets the
                // offline check.
                phone.Do("network off", "tap RegisterBtnRegister");
                var screen = phone.WaitForScreen("ALERT");
                Assert.Contains("ALERT \"" + Translator.Instance.Translate("NoConnectionErrorTitle") + "\" \"" + Translator.Instance.Translate("RegisterNotAvailabeOffline") + "\"", screen);
                // The page name in brackets shows the alert appears over the registration page,
                // which stays open.
                Assert.Contains("(RegisterUser)", screen);

                // Back online, the same tap registers: one mail, none from the offline tap.
                phone.Do("accept", "network on", "tap RegisterBtnRegister");
                phone.WaitForScreen("(VerifyEmailAddress)");
            }
            // Mail reaches the back end's output only after the request, so the test waits for it
            // before it counts.
            registered.BackEnd.WaitFor("MAIL to: " + Regex.Escape(email));
            // Exactly one mail proves the offline tap sent nothing; Regex.Escape keeps the dots in
            // the address literal.
            Assert.Single(Regex.Matches(registered.BackEnd.Output, "MAIL to: " + Regex.Escape(email)));
        }

        [Fact]
        public void ServerNotAnswering_ShowsServerErrorAlertAtStart()
        {
            // Port 0 has the system pick a free port; stopping the listener at once leaves that
            // port with nothing listening, so the app's first request fails to connect.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            using (var phone = new Phone(Phone.NewHome(), "http://127.0.0.1:" + port + "/api/"))
            {
                var screen = phone.WaitForScreen(Translator.Instance.Translate("ErrorMessageServerError"));
                Assert.Contains("ALERT \"" + Translator.Instance.Translate("ErrorMessagePopUpTitle") + "\"", screen);
                // The failed connection surfaces as an HttpRequestException, which the app reports
                // to analytics as well as in the alert.
                Assert.Contains("ANALYTICS error HttpRequestException", phone.Output);
            }
        }

        /// <summary>
        /// A new phone through welcome and terms to the registration page.
        /// </summary>
        private Phone OpenRegistration()
        {
            // The caller owns the returned phone and must dispose it, as the tests do with using.
            var phone = new Phone(Phone.NewHome(), registered.BackEnd.Url);
            phone.WaitForScreen("WelcomeBtnContinue");
            phone.Do("tap WelcomeBtnContinue", "check TermsAndConditionsCheckBoxAgreeToTermsAndConditions", "tap TermsAndConditionsBtnContinue");
            // Waiting for the register button confirms the terms page has been passed before any
            // field is filled.
            phone.WaitForScreen("RegisterBtnRegister");
            return phone;
        }
    }
}
