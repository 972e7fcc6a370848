using SELROZA.WearCalc.Messengers;
using SELROZA.WearCalc.Pages;
using SELROZA.WearCalc.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
namespace SELROZA.WearCalc
{
    public partial class App : Application
    {
        /// <summary>
        /// The navigation host of every page; error dialogs are shown on its current page.
        /// </summary>
        public static NavigationPage Navigation { get; private set; }

        // The view models that no page binds to; the pages' view models are resources in App.xaml.
        private readonly NavigationViewModel navigationViewModel;
        private readonly AppInitializeViewModel appInitializeViewModel;

        public App()
        {
            InitializeComponent();
            navigationViewModel = new NavigationViewModel();
            appInitializeViewModel = new AppInitializeViewModel();
            Navigation = new NavigationPage(new InitializationPage());
            MainPage = Navigation;
        }

        /// <summary>
        /// Loads the stored user and terms and runs the start-up checks, which lead to the first
        /// page.
        /// </summary>
        protected override void OnStart()
        {
            AppInitializeMessenger.Instance.Send(AppInitializeMessenger.AppInitMessages.APP_INITIALIZE);
        }
    }
}
