/*
 * Builds a page without a navigation bar that exposes a translated header, reports its navigation
 * to analytics and adds a safe-area padding effect.
 */
using System;
using Xamarin.Forms;
using SELROZA.WearCalc.AnalyticsAndLogs;
using SELROZA.WearCalc.Translations;

namespace SELROZA.WearCalc.Pages
{
    public partial class ContactSELROZASent : ContentPage
    {
        public String TopHeaderText => Translator.Instance.Translate("ContactSELROZASentPageTitle");
        
        public ContactSELROZASent()
        {
            InitializeComponent();

			NavigationPage.SetHasNavigationBar(this, false);
            // Runs after InitializeComponent, so a Title set in the XAML is the one reported.
            AppcenterAnalyticEvents.Instance.TrackNavigationToPage(Title);

			Effects.Add(Effect.Resolve("SELROZA.SafeAreaPaddingEffect"));
        }
    }
}
