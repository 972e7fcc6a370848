/*
 * Shows a share screen with a switch that hides or reveals a custom email section, and a share
 * button. The page does no sharing itself: the button sends a share-results message and then a
 * navigation message through the messenger singletons for other code to handle. Navigation and
 * taps are logged to analytics.
 */
using System;
using SELROZA.WearCalc.AnalyticsAndLogs;
using SELROZA.WearCalc.Extensions;
using SELROZA.WearCalc.Messengers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELROZA.WearCalc.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AppShareResults : ContentPage
	{
		public string TopHeaderText => Translations.Translator.Instance.Translate("AppShareResultsTitle");

		public AppShareResults()
		{
			InitializeComponent();

			NavigationPage.SetHasNavigationBar(this, false);
			// Starts with the custom email section hidden and the switch on, so the two agree
			// before any tap.
			AppShareResultsStackLayoutCustomEmail.IsVisible = false;

			AppShareResultsSwitchUseMyEmail.IsToggled = true;

			AppcenterAnalyticEvents.Instance.TrackNavigationToPage(Title);

			Effects.Add(Effect.Resolve("SELROZA.SafeAreaPaddingEffect"));
		}

		void AppShareResultsBtnShare_OnClicked(object sender, EventArgs e)
		{
			// Disabled first so repeated taps cannot send the share message twice; nothing on this
			// page turns it back on.
			AppShareResultsBtnShare.IsEnabled = false;

			AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
			CalculationMessenger.Instance.Send(CalculationMessenger.CalcMessages.SHARE_CALC_RESULTS);
			NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_AppControlTemplateGoBack_Tapped);
		}

		void Switch_UseMyEmail(object sender, EventArgs e)
		{
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);

			// The custom email section is visible only while the switch is off.
			if (AppShareResultsSwitchUseMyEmail.IsToggled) 
			{
				AppShareResultsStackLayoutCustomEmail.IsVisible = false;
			} 
			else 
			{
                AppShareResultsStackLayoutCustomEmail.IsVisible = true;
			}
		}

	}
}
