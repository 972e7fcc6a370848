/*
 * Code-behind for the front page that turns lifecycle events and taps into messages on the
 * CalculationMessenger and NavigationMessenger singletons instead of calling view models directly.
 * Each time the page appears, it announces the front view, asks for the stored calculations and
 * clears the active one. The tap and selection handlers disable their control while their message
 * is sent. The content stack changes orientation with the page's shape.
 */
using SELROZA.WearCalc.AnalyticsAndLogs;
using SELROZA.WearCalc.Messengers;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELROZA.WearCalc.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FrontPage
    {
        /// <summary>
        /// Last size handled by OnSizeAllocated; starting at 0 means the first real allocation
        /// always counts as a change.
        /// </summary>
        private double width = 0;
        private double height = 0;

        public FrontPage()
        {
            this.InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // Runs after InitializeComponent, so a Title set in the XAML is the one tracked.
            AppcenterAnalyticEvents.Instance.TrackNavigationToPage(this.Title);
            Effects.Add(Effect.Resolve("SELROZA.SafeAreaPaddingEffect"));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, including returning to this page, so the stored list is
            // requested again and the active calculation is cleared each time.
            CalculationMessenger.Instance.Send(CalculationMessenger.CalcMessages.CALCULATION_VIEW_CHANGED, (int)CalculationMessenger.CalcViews.FRONTPAGE);
            // Get saved calculations
            CalculationMessenger.Instance.Send(CalculationMessenger.CalcMessages.GET_STORED_CALCULATIONS_FROM_DEVICE_STORE);
            // Clear any saved active calculation
            CalculationMessenger.Instance.Send(CalculationMessenger.CalcMessages.CLEAR_CALCULATION);
        }

        private void FrontPageBtnStartApp_Clicked(object sender, EventArgs e)
        {
            FrontPageBtnStartApp.IsEnabled = false;
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
            // Inform CalculationViewModel about clicking on button FrontPageBtnStartApp
            CalculationMessenger.Instance.Send(CalculationMessenger.CalcMessages.CALCULATION_VIEW_CHANGED, (int)CalculationMessenger.CalcViews.INTROPAGE);
            // Notify NavigationMessenger about the closing of this page
            NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_FrontPageBtnStartApp_Clicked);

            FrontPageBtnStartApp.IsEnabled = true;
        }


        public void FrontPageListViewStoredCalculationsItemOnDelete_Clicked(object sender, EventArgs e)
        {
            this.FrontPageListViewStoredCalculations.IsEnabled = false;
            // The menu item's CommandParameter is passed unchanged as the message payload.
            var param = (MenuItem)sender;
            CalculationMessenger.Instance.Send(CalculationMessenger.CalcMessages.DELETE_CALCULATION_FROM_DEVICE_STORE, param.CommandParameter);
            this.FrontPageListViewStoredCalculations.IsEnabled = true;
        }

        private void FrontPageListViewStoredCalculations_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            this.FrontPageListViewStoredCalculations.IsEnabled = false;
            // Xamarin also raises ItemSelected when the selection is cleared, and then
            // SelectedItem is null.
            CalculationMessenger.Instance.Send(CalculationMessenger.CalcMessages.LOAD_CALCULATION_FROM_DEVICE_STORE, e.SelectedItem);
            this.FrontPageListViewStoredCalculations.IsEnabled = true;
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Layout can be reported many times with the same size; comparing with the stored size
            // changes orientation only on a real change.
            if (width != this.width || height != this.height)
            {

                this.width = width;
                this.height = height;

                // Strictly wider means landscape: 800x480 gives Horizontal, 480x800 gives
                // Vertical, and a square 600x600 also gives Vertical.
                if (width > height)
                {
                    this.FrontPageStackLayoutContent.Orientation = StackOrientation.Horizontal;
                }
                else
                {
                    this.FrontPageStackLayoutContent.Orientation = StackOrientation.Vertical;
                }
            }

        }
    }
}
