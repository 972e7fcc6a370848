/*
 * Builds a page with no navigation bar and reports each visit by its title to the analytics
 * tracker.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELROZA.WearCalc.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InitializationPage : ContentPage
    {
        public InitializationPage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // Runs after InitializeComponent, so any Title set in the XAML is already in place
            // when reported.
            AnalyticsAndLogs.AppcenterAnalyticEvents.Instance.TrackNavigationToPage(Title);
        }
    }
}
