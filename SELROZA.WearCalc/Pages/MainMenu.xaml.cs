using SELROZA.WearCalc.AnalyticsAndLogs;
using SELROZA.WearCalc.Messengers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELROZA.WearCalc.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainMenu : ContentPage
    {
        #region --- constructor ---

        public MainMenu()
        {
            this.InitializeComponent();
            // The page hides the navigation bar and relies on its own close button, which sends
            // the same go-back message as the control template's back button.
            NavigationPage.SetHasNavigationBar(this, false);
            // Title is set by the XAML ("Menu") during InitializeComponent, so this call must stay
            // after it or the page is tracked with an empty title.
            AppcenterAnalyticEvents.Instance.TrackNavigationToPage(this.Title);
        }

        #endregion

        #region --- methods ---

        /// <summary>
        /// Close main menu
        /// </summary>
        private void MainMenuImgBtnCloseMenu_Tapped(object sender, System.EventArgs e)
        {
            // Disable the close menu StackLayout to prevent double taps
            this.MainMenuStackLayoutCloseMenu.IsEnabled = false;

            // Track analytic event
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);

            // Navigate
            NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_AppControlTemplateGoBack_Tapped);

            // Enable the close menu StackLayout back
            this.MainMenuStackLayoutCloseMenu.IsEnabled = true;
        }

        /// <summary>
        /// Navigate to the about page
        /// </summary>
        private void MainMenuLblAboutLink_Tapped(object sender, System.EventArgs e)
        {
            // The sender is the ContentView that owns the gesture recognizer, not the Label, so
            // the tracked control is the tap area wrapper. The event is sent before navigation so
            // it is recorded even if navigation changes the page.
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
            NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_MainMenuLblAboutLink_Tapped);
        }

        /// <summary>
        /// Navigate to the contact us page
        /// </summary>
        private void MainMenuLblContactUsLink_Tapped(object sender, System.EventArgs e)
        {
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
            NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_MainMenuLblContactUsLink_Tapped);
        }

        /// <summary>
        /// Navigate to the settings page
        /// </summary>
        private void MainMenuLblSettingsLink_Tapped(object sender, System.EventArgs e)
        {
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
            NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_MainMenuLblSettingsLink_Tapped);
        }

        /// <summary>
        /// Navigate to the Terms and conditions page
        /// </summary>
        private void MainMenuLblTermsAndConditionsLink_Tapped(object sender, System.EventArgs e)
        {
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
            // The terms link sits outside the padded link group and uses the smaller micro link
            // style.
            NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_MainMenuLblTermsAndConditionsLink_Tapped);
        }

        #endregion
    }
}
