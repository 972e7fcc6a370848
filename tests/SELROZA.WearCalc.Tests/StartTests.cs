/*
 * Checks the device's start: a fresh phone boots to the initialization page, and a registered
 * user's phone opens the main menu from the template control and closes it back to the front page.
 */
using Xunit;

namespace SELROZA.WearCalc.Tests
{
    /// <summary>
    /// The start through MainActivity, and the templates' menu control.
    /// </summary>
    [Collection("registered phone")]
    public class StartTests
    {
        private readonly RegisteredPhone registered;

        public StartTests(RegisteredPhone registered)
        {
            this.registered = registered;
        }

        [Fact]
        public void Boot_ShowsInitializationPage()
        {
            // A new empty home gives a first boot with no stored data; no back end is started at
            // this address.
            using (var phone = new Phone(Phone.NewHome(), "http://127.0.0.1:9/api/"))
            {
                phone.WaitFor(@"== Initializing \(InitializationPage\) ==");
            }
        }

        [Fact]
        public void MenuControl_OpensMainMenuAndCloseReturns()
        {
            // Start boots from a copy of the registered data, so taps here leave the shared
            // fixture unchanged.
            using (var phone = registered.Start())
            {
                phone.Do("tap AppControlTemplateOpenMenu");
                phone.WaitForScreen("(MainMenu)");
                phone.Do("tap MainMenuImgBtnCloseMenu");
                phone.WaitForScreen("(FrontPage)");
            }
        }
    }
}
