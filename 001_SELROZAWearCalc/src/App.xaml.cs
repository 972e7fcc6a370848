using SELROZA.WearCalc.Pages;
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

        public App()
        {
            InitializeComponent();
            Navigation = new NavigationPage(new InitializationPage());
            MainPage = Navigation;
        }
    }
}
