/*
 * Shows the results of a calculation as a chart, with labels placed from code according to screen
 * width, plus three tappable actions. OnSizeAllocated sizes the chart area and moves and resizes
 * every chart label. It picks compact bounds and fonts when the page is narrower than 321 units.
 * The page does no calculation or navigation itself. It announces through CalculationMessenger
 * that it is showing, and each tap handler logs the tap to analytics before sending a message for
 * other code to act on.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SELROZA.WearCalc.Messengers;

using SELROZA.WearCalc.Translations;
using SELROZA.WearCalc.AnalyticsAndLogs;

namespace SELROZA.WearCalc.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppResults : ContentPage
    {
        #region Bindable properties

        /// <summary>
        /// Read from the translator under the key AppResultsPageTitle on every get. Nothing is
        /// cached and no change notification is raised, so a bound header shows whatever the
        /// translator returned when the binding last read it.
        /// </summary>
        public string TopHeaderText
        {
            get
            {
                return Translator.Instance.Translate("AppResultsPageTitle");
            }
        }

        #endregion

        #region Initialization

        public AppResults()
        {
            // This must run first, because it creates the named chart labels used in
            // OnSizeAllocated. The page's Title is also only set here, before the analytics
            // call below reads it.
            this.InitializeComponent();
            // Hides the navigation bar that a hosting NavigationPage would otherwise draw above
            // this page.
            NavigationPage.SetHasNavigationBar(this, false);

            // Analytics: Track when navigate to this page
            AppcenterAnalyticEvents.Instance.TrackNavigationToPage(this.Title);

            // Attaches the platform effect registered under the group-qualified name
            // SELROZA.SafeAreaPaddingEffect. If a platform has no effect under that name,
            // Effect.Resolve gives an empty effect instead of throwing, so the page still loads
            // without that padding.
            Effects.Add(Effect.Resolve("SELROZA.SafeAreaPaddingEffect"));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Sent on every appearance, including when the user comes back to this page from
            // another one, so listeners always learn that the results view is current. The view is
            // passed as the int value of the enum, so receivers get a number, not the enum.
            CalculationMessenger.Instance.Send(CalculationMessenger.CalcMessages.CALCULATION_VIEW_CHANGED, (int)CalculationMessenger.CalcViews.APPRESULTS);

        }

        /// <summary>
        /// Runs each time the page gets a size, such as first layout or rotation, so the chart is
        /// laid out again on every call. Both branches set the bounds of the chart area and the
        /// bounds and font size of each of the 22 chart labels, so for these values the latest
        /// width decides.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Width is in device-independent units. A width of 320 takes this compact branch,
            // while 321 and wider, such as 375, take the common one.
            if (width < 321)
            {
                // Portrait view smaller screens
                var absLayoutArea = new Rectangle(0.5, 0, 210, 210);

                // A 210 by 210 chart area. If the XAML gives it proportional position flags, X 0.5
                // centres it: the left edge lands at (parentWidth - 210) * 0.5, e.g. 55 in a
                // 320-wide parent, and Y 0 pins it to the top.
                AbsoluteLayout.SetLayoutBounds(AppResultsChartAbsoluteLayoutArea, absLayoutArea);

                // The two captions near the top corners of the chart. Here they are 85 and 110
                // wide against 130 on wider screens, and Micro is the platform's smallest named
                // font size.
                var labelarea1 = new Rectangle(0.05, 0.07, 85, 50);
                AbsoluteLayout.SetLayoutBounds(ChartLblBeforeUpgrading, labelarea1);
                ChartLblBeforeUpgrading.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));

                var labelarea2 = new Rectangle(0.93, 0.07, 110, 50);
                AbsoluteLayout.SetLayoutBounds(ChartLblAfterUpgrading, labelarea2);
                ChartLblAfterUpgrading.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));


                // Thickness values form a row of five columns at X 0.04, 0.31, 0.545, 0.756 and
                // 0.956, each with its unit label just below at Y 0.63 instead of 0.6. The numbers
                // in the labelarea variable names do not follow this order, so match each
                // rectangle by the label it is applied to.
                var labelarea3 = new Rectangle(0.04, 0.6, 26, 25);
                AbsoluteLayout.SetLayoutBounds(ChartLblThick1, labelarea3);
                // A fixed size of 8 rather than a named size, so this font does not vary by
                // platform. Start alignment puts the text at the top of its 25-high box, near the
                // unit label placed just below.
                ChartLblThick1.FontSize = 8;  /* small */
                ChartLblThick1.VerticalTextAlignment = TextAlignment.Start;

                var labelarea1a = new Rectangle(0.04, 0.63, 25, 20);
                AbsoluteLayout.SetLayoutBounds(ChartLblThickUnit1, labelarea1a);
                ChartLblThickUnit1.FontSize = 8;


                var labelarea4 = new Rectangle(0.31, 0.6, 26, 25);
                AbsoluteLayout.SetLayoutBounds(ChartLblThick2, labelarea4);
                ChartLblThick2.FontSize = 8; /* small */
                ChartLblThick2.VerticalTextAlignment = TextAlignment.Start;

                var labelarea2a = new Rectangle(0.31, 0.63, 25, 20);
                AbsoluteLayout.SetLayoutBounds(ChartLblThickUnit2, labelarea2a);
                ChartLblThickUnit2.FontSize = 8;

                var labelarea5 = new Rectangle(0.545, 0.6, 26, 25);
                AbsoluteLayout.SetLayoutBounds(ChartLblThick3, labelarea5);
                ChartLblThick3.FontSize = 8; /* small */
                ChartLblThick3.VerticalTextAlignment = TextAlignment.Start;

                var labelarea3a = new Rectangle(0.545, 0.63, 25, 20);
                AbsoluteLayout.SetLayoutBounds(ChartLblThickUnit3, labelarea3a);
                ChartLblThickUnit3.FontSize = 8;

                var labelarea6 = new Rectangle(0.756, 0.6, 26, 25);
                AbsoluteLayout.SetLayoutBounds(ChartLblThick4, labelarea6);
                ChartLblThick4.FontSize = 8; /* small */
                ChartLblThick4.VerticalTextAlignment = TextAlignment.Start;

                var labelarea4a = new Rectangle(0.756, 0.63, 25, 20);
                AbsoluteLayout.SetLayoutBounds(ChartLblThickUnit4, labelarea4a);
                ChartLblThickUnit4.FontSize = 8;

                var labelarea7 = new Rectangle(0.956, 0.6, 25, 25);
                AbsoluteLayout.SetLayoutBounds(ChartLblThick5, labelarea7);
                ChartLblThick5.FontSize = 8; /* small */
                ChartLblThick5.VerticalTextAlignment = TextAlignment.Start;

                var labelarea5a = new Rectangle(0.956, 0.63, 25, 20);
                AbsoluteLayout.SetLayoutBounds(ChartLblThickUnit5, labelarea5a);
                ChartLblThickUnit5.FontSize = 8;


                // Life values and their units form the bottom row, in roughly the same five
                // columns as the thickness row. The unit labels sit at Y 0.99, almost the bottom
                // edge. Under proportional positioning, the last unit at X 1.00 would be flush
                // with the right edge.
                var labelarea8 = new Rectangle(0.01, 0.91, 38, 20);
                AbsoluteLayout.SetLayoutBounds(ChartLblLife1, labelarea8);
                ChartLblLife1.FontSize = 8; /* small */
                ChartLblLife1.VerticalTextAlignment = TextAlignment.Start;

                var labelarea9 = new Rectangle(0.00, 0.99, 42, 20);
                AbsoluteLayout.SetLayoutBounds(ChartLblLifeUnit1, labelarea9);
                ChartLblLifeUnit1.FontSize = 8; /* small */


                var labelarea10 = new Rectangle(0.30, 0.91, 38, 20);
                AbsoluteLayout.SetLayoutBounds(ChartLblLife2, labelarea10);
                ChartLblLife2.FontSize = 8; /* small */
                ChartLblLife2.VerticalTextAlignment = TextAlignment.Start;

                var labelarea10a = new Rectangle(0.29, 0.99, 42, 20);
                AbsoluteLayout.SetLayoutBounds(ChartLblLifeUnit2, labelarea10a);
                ChartLblLifeUnit2.FontSize = 8; /* small */


                var labelarea11 = new Rectangle(0.546, 0.91, 38, 20);
                AbsoluteLayout.SetLayoutBounds(ChartLblLife3, labelarea11);
                ChartLblLife3.FontSize = 8; /* small */
                ChartLblLife3.VerticalTextAlignment = TextAlignment.Start;

                var labelarea11a = new Rectangle(0.545, 0.99, 42, 20);
                AbsoluteLayout.SetLayoutBounds(ChartLblLifeUnit3, labelarea11a);
                ChartLblLifeUnit3.FontSize = 8; /* small */


                var labelarea12 = new Rectangle(0.78, 0.91, 38, 20);
                AbsoluteLayout.SetLayoutBounds(ChartLblLife4, labelarea12);
                ChartLblLife4.FontSize = 8; /* small */
                ChartLblLife4.VerticalTextAlignment = TextAlignment.Start;

                var labelarea12a = new Rectangle(0.78, 0.99, 42, 20);
                AbsoluteLayout.SetLayoutBounds(ChartLblLifeUnit4, labelarea12a);
                ChartLblLifeUnit4.FontSize = 8; /* small */


                var labelarea13 = new Rectangle(0.995, 0.91, 38, 20);
                AbsoluteLayout.SetLayoutBounds(ChartLblLife5, labelarea13);
                ChartLblLife5.FontSize = 8; /* small */
                ChartLblLife5.VerticalTextAlignment = TextAlignment.Start;

                var labelarea13a = new Rectangle(1.00, 0.99, 42, 20);
                AbsoluteLayout.SetLayoutBounds(ChartLblLifeUnit5, labelarea13a);
                ChartLblLifeUnit5.FontSize = 8;
            }

            else
            {
                // Common view all other screens

                var absLayoutArea = new Rectangle(0.5, 0, 350, 350);

                // Common layout with a 350 by 350 chart area. By the same proportional rule, a
                // 375-wide parent would put its left edge at (375 - 350) * 0.5 = 12.5.
                AbsoluteLayout.SetLayoutBounds(AppResultsChartAbsoluteLayoutArea, absLayoutArea);

                var labelarea1 = new Rectangle(0.05, 0.07, 130, 50);
                AbsoluteLayout.SetLayoutBounds(ChartLblBeforeUpgrading, labelarea1);
                // On wider screens both captions get the same 130 by 50 box and the Small named
                // size, which is larger than the Micro used in the compact branch.
                ChartLblBeforeUpgrading.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));

                var labelarea2 = new Rectangle(0.71, 0.07, 130, 50);
                AbsoluteLayout.SetLayoutBounds(ChartLblAfterUpgrading, labelarea2);
                ChartLblAfterUpgrading.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));


                // Thickness values use the Small named size and their units Micro, so text size
                // follows the platform; the slots widen from 26 to 42 units. ChartLblThick1 sits a
                // little higher, at Y 0.565, than the other four at 0.58.
                var labelarea3 = new Rectangle(0.079, 0.565, 42, 25);
                AbsoluteLayout.SetLayoutBounds(ChartLblThick1, labelarea3);
                ChartLblThick1.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));

                var labelarea1a = new Rectangle(0.079, 0.63, 42, 20);
                AbsoluteLayout.SetLayoutBounds(ChartLblThickUnit1, labelarea1a);
                ChartLblThickUnit1.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));


                var labelarea4 = new Rectangle(0.32, 0.58, 42, 25);
                AbsoluteLayout.SetLayoutBounds(ChartLblThick2, labelarea4);
                ChartLblThick2.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                ChartLblThick2.VerticalTextAlignment = TextAlignment.Start;

            
                var labelarea2a = new Rectangle(0.32, 0.63, 42, 20);
                AbsoluteLayout.SetLayoutBounds(ChartLblThickUnit2, labelarea2a);
                ChartLblThickUnit2.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));

                var labelarea5 = new Rectangle(0.54, 0.58, 42, 25);
                AbsoluteLayout.SetLayoutBounds(ChartLblThick3, labelarea5);
                ChartLblThick3.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                ChartLblThick3.VerticalTextAlignment = TextAlignment.Start;

                var labelarea3a = new Rectangle(0.54, 0.63, 42, 20);
                AbsoluteLayout.SetLayoutBounds(ChartLblThickUnit3, labelarea3a);
                ChartLblThickUnit3.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));

                var labelarea6 = new Rectangle(0.733, 0.58, 42, 25);
                AbsoluteLayout.SetLayoutBounds(ChartLblThick4, labelarea6);
                ChartLblThick4.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                ChartLblThick4.VerticalTextAlignment = TextAlignment.Start;

                var labelarea4a = new Rectangle(0.733, 0.63, 42, 20);
                AbsoluteLayout.SetLayoutBounds(ChartLblThickUnit4, labelarea4a);
                ChartLblThickUnit4.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
                
                var labelarea7 = new Rectangle(0.916, 0.58, 42, 25);
                AbsoluteLayout.SetLayoutBounds(ChartLblThick5, labelarea7);
                ChartLblThick5.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                ChartLblThick5.VerticalTextAlignment = TextAlignment.Start;

                var labelarea5a = new Rectangle(0.916, 0.63, 42, 20);
                AbsoluteLayout.SetLayoutBounds(ChartLblThickUnit5, labelarea5a);
                ChartLblThickUnit5.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));


                // Life values use a fixed size of 12 in 35-high boxes starting at Y 0.88, with
                // their Micro units at Y 0.91. Start alignment keeps each value's text at the
                // upper edge of its taller box.
                var labelarea8 = new Rectangle(0.07, 0.88, 55, 35);
                AbsoluteLayout.SetLayoutBounds(ChartLblLife1, labelarea8);
                ChartLblLife1.FontSize = 12;
                ChartLblLife1.VerticalTextAlignment = TextAlignment.Start;

                var labelarea9 = new Rectangle(0.079, 0.91, 42, 20);
                AbsoluteLayout.SetLayoutBounds(ChartLblLifeUnit1, labelarea9);
                ChartLblLifeUnit1.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));


                var labelarea10 = new Rectangle(0.32, 0.88, 59, 35);
                AbsoluteLayout.SetLayoutBounds(ChartLblLife2, labelarea10);
                ChartLblLife2.FontSize = 12;
                ChartLblLife2.VerticalTextAlignment = TextAlignment.Start;

                var labelarea10a = new Rectangle(0.32, 0.91, 42, 20);
                AbsoluteLayout.SetLayoutBounds(ChartLblLifeUnit2, labelarea10a);
                ChartLblLifeUnit2.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));


                var labelarea11 = new Rectangle(0.54, 0.88, 59, 35);
                AbsoluteLayout.SetLayoutBounds(ChartLblLife3, labelarea11);
                ChartLblLife3.FontSize = 12;
                ChartLblLife3.VerticalTextAlignment = TextAlignment.Start;

                var labelarea11a = new Rectangle(0.54, 0.91, 42, 20);
                AbsoluteLayout.SetLayoutBounds(ChartLblLifeUnit3, labelarea11a);
                ChartLblLifeUnit3.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));


                var labelarea12 = new Rectangle(0.738, 0.88, 59, 35);
                AbsoluteLayout.SetLayoutBounds(ChartLblLife4, labelarea12);
                ChartLblLife4.FontSize = 12;
                ChartLblLife4.VerticalTextAlignment = TextAlignment.Start;

                var labelarea12a = new Rectangle(0.733, 0.91, 42, 20);
                AbsoluteLayout.SetLayoutBounds(ChartLblLifeUnit4, labelarea12a);
                ChartLblLifeUnit4.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));


                var labelarea13 = new Rectangle(0.934, 0.88, 59, 35);
                AbsoluteLayout.SetLayoutBounds(ChartLblLife5, labelarea13);
                ChartLblLife5.FontSize = 12;
                ChartLblLife5.VerticalTextAlignment = TextAlignment.Start;

                var labelarea13a = new Rectangle(0.914, 0.91, 42, 20);
                AbsoluteLayout.SetLayoutBounds(ChartLblLifeUnit5, labelarea13a);
                ChartLblLifeUnit5.FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label));
            }
        }

        #endregion

        #region Actions

        /// <summary>
        /// Logs the tap, then signals the share action through the navigation messenger; the page
        /// opens nothing itself. The cast needs the event's sender to be a View, otherwise it
        /// throws InvalidCastException.
        /// </summary>
        private void AppResultsLblActionShare_Tapped(object sender, System.EventArgs e)
        {
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
            NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_AppResultsLblActionShare_Tapped);
        }

        private void AppResultsLblActionSave_Tapped(object sender, System.EventArgs e)
        {
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
            // Saving is done by whatever handles this calculation message; the page only signals
            // it, after logging the tap.
            CalculationMessenger.Instance.Send(CalculationMessenger.CalcMessages.SAVE_CURRENT_CALCULATION_TO_DEVICE_STORE);
        }

        private void AppResultsLblActionClose_Tapped(object sender, System.EventArgs e)
        {
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
            // The page does not pop itself; leaving it depends on the receiver of this navigation
            // message, which is sent only after the tap is logged.
            NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_AppResultsLblActionClose_Tapped);
        }

        #endregion

    }
}
