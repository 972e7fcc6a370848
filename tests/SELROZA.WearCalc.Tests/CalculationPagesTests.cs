/*
 * Tests that walk a calculation through the app's pages on a device and check what the screens
 * show. Two helpers lead the phone from the front page to step 2 and on to the results of a
 * combined comparison; each test starts from the registered phone of the shared fixture. The
 * results come from the same defaults as the unit tests of the calculation core: 20 hours now, 27
 * target and 25 mm. Saving, listing, opening and deleting a calculation are checked on the front
 * page, and sharing through the mail that reaches the back end.
 */
using Xunit;

namespace SELROZA.WearCalc.Tests
{
    /// <summary>
    /// A calculation from the front page through the steps to the results, saved calculations,
    /// and sharing, on the device against the back end stand-in.
    /// </summary>
    [Collection("registered phone")]
    public class CalculationPagesTests
    {
        private readonly RegisteredPhone registered;

        public CalculationPagesTests(RegisteredPhone registered)
        {
            this.registered = registered;
        }

        /// <summary>
        /// Basalt, from Hardox 400 to Hardox 500 (the second steel harder than the reference).
        /// </summary>
        private static void GoToStep2(Phone phone)
        {
            phone.Do("tap FrontPageBtnStartApp");
            phone.WaitForScreen("(AppStep1)");
            phone.Do("pick AppStep1PickerRockType 0", "pick AppStep1PickerReferenceSteel 3", "pick AppStep1PickerWearSteel 1");
            // "+ 95.8 %" on step 1 confirms the rock and steel picks took effect before the phone
            // moves on.
            Assert.Contains("\"+ 95.8 %\"", phone.Do("screen"));
            phone.Do("tap AppStep1BtnNext");
            phone.WaitForScreen("(AppStep2)");
        }

        private static void GoToCombinedResults(Phone phone)
        {
            GoToStep2(phone);
            // Mode index 2 is the third entry of the comparison list, the combined service life
            // and thickness.
            phone.Do("pick AppStep2PickerComparisonMode 2", "tap AppStep2BtnNext");
            phone.WaitForScreen("(AppResults)");
        }

        [Fact]
        public void CombinedCalculation_ShowsResultsAndChart()
        {
            using (var phone = registered.Start())
            {
                GoToCombinedResults(phone);
                var screen = phone.Do("screen");
                Assert.Contains("\"+ 35.0 %\"", screen);   // target 27 of 20 hours
                Assert.Contains("\"17.2\"", screen);       // 27 * 25 / (20 * 1.9583) mm
                // -31.1 % is the weight change from the thickness: 17.23 / 25 - 1 = -0.311.
                Assert.Contains("\"-31.1 %\"", screen);
                Assert.Contains("\"21.1\"", screen);       // chart: (25 + 17.2) / 2
            }
        }

        [Fact]
        public void SavedCalculation_IsListedOpenedAndDeleted()
        {
            using (var phone = registered.Start())
            {
                GoToCombinedResults(phone);
                phone.Do("tap AppResultsLblActionSave", "tap AppResultsLblActionClose");
                // After closing, the front page lists the saved calculation under its rock and
                // wear steel title, and the last toast confirms the save.
                Assert.Contains("TOAST (last): Calculation saved", phone.WaitForScreen("Basalt - Hardox 500"));
                phone.Do("select FrontPageListViewStoredCalculations 0");
                // Opening the stored entry shows the same 17.2 mm, so the saved values are
                // recomputed or restored unchanged.
                Assert.Contains("\"17.2\"", phone.WaitForScreen("(AppResults)"));
                phone.Do("tap AppControlTemplateGoBack");
                phone.WaitForScreen("(FrontPage)");
                phone.Do("action FrontPageListViewStoredCalculations 0 Delete");
                // Deleting the only entry leaves the empty-list heading, which is what the wait
                // looks for.
                Assert.DoesNotContain("Basalt - Hardox 500", phone.WaitForScreen("NoCalculationsHeading"));
            }
        }

        [Fact]
        public void Share_ToAnotherAddressReachesTheBackEnd()
        {
            using (var phone = registered.Start())
            {
                GoToCombinedResults(phone);
                phone.Do("tap AppResultsLblActionShare");
                phone.WaitForScreen("(AppShareResults)");
                // Toggling the switch lets the entry take a different address from the user's own.
                phone.Do("toggle AppShareResultsSwitchUseMyEmail", "type AppShareResultsEntryShareEmail colleague@mail.example", "tap AppShareResultsBtnShare");
                phone.WaitForScreen("The results were sent");
                // The pattern takes the mail line and up to 30 lines after it, so the returned
                // match holds the body with the formatted gain.
                Assert.Contains("+ 35.0 %", registered.BackEnd.WaitFor(@"MAIL to: colleague@mail\.example[^\n]*\n(?:[^\n]*\n){0,30}"));
            }
        }

        [Theory]
        [InlineData("abc")]
        [InlineData("900000")]
        public void InvalidServiceLife_KeepsNextDisabled(string value)
        {
            using (var phone = registered.Start())
            {
                GoToStep2(phone);
                // A button line that ends right after its text carries no "[disabled]" marker, so
                // Next starts enabled with the defaults.
                Assert.Matches("Button +AppStep2BtnNext \"[^\"]*\"\\s*\n", phone.Do("screen"));
                // Unit index 1 switches the service life to days, as the unit label beside the
                // entry shows.
                Assert.Contains("AppStep2CurrentServiceLife/CustomEntryWithStepperUnitLbl \"Days\"", phone.Do("pick AppStep2PickerUnitUsedForServiceLife 1", "screen"));
                // "abc" is not a number and 900000 lies beyond the allowed range; either disables
                // Next.
                phone.Do("type AppStep2CurrentServiceLife " + value);
                Assert.Matches("Button +AppStep2BtnNext .*\\[disabled\\]", phone.Do("screen"));

                // The target service life of the combined comparison counts too.
                phone.Do("type AppStep2CurrentServiceLife 20", "pick AppStep2PickerComparisonMode 2");
                Assert.Matches("Button +AppStep2BtnNext \"[^\"]*\"\\s*\n", phone.Do("screen"));
                phone.Do("type AppStep2TargetServiceLife " + value);
                Assert.Matches("Button +AppStep2BtnNext .*\\[disabled\\]", phone.Do("screen"));
            }
        }
    }
}
