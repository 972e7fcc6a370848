using SELROZA.WearCalc.AnalyticsAndLogs;
using SELROZA.WearCalc.Messengers;
using Xamarin.Forms;

namespace SELROZA.WearCalc
{
    /// <summary>
    /// The handlers of the header bar controls in App.xaml's control templates. XAML event
    /// handlers inside Application resources resolve against the App class.
    /// </summary>
    public partial class App
    {
        #region --- control template handlers ---

        /// <summary>
        /// Back control of the header bar
        /// </summary>
        private void AppControlTemplateGoBack_Tapped(object sender, System.EventArgs e)
        {
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
            NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_AppControlTemplateGoBack_Tapped);
        }

        /// <summary>
        /// Menu control of the header bar
        /// </summary>
        private void AppControlTemplateOpenMenu_Tapped(object sender, System.EventArgs e)
        {
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
            NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_AppControlTemplateOpenMenu_Tapped);
        }

        #endregion
    }
}
