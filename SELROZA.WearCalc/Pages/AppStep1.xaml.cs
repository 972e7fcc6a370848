/*
 * Builds the first calculator step in code: three pickers, a closable unit notification, a service
 * life result with left and right arrows, and a Next button. Text, visibility, items and
 * selections are bound to the view model taken from the application resource "AppStep1VM", so the
 * page keeps no calculation state of its own. Taps are logged through the analytics singleton and
 * then sent on as navigation or calculation messages. InitializeComponent must run first, because
 * the later constructor steps use the Title and controls it creates.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SELROZA.WearCalc.CustomUIControls;
using SELROZA.WearCalc.Extensions;
using SELROZA.WearCalc.AnalyticsAndLogs;
using SELROZA.WearCalc.Messengers;

namespace SELROZA.WearCalc.Pages {

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppStep1 : ContentPage {

        /// <summary>
        /// Each field is assigned once in InitializeComponent; afterwards this class changes only
        /// the notification stack's visibility.
        /// </summary>
        private StackLayout AppStep1MasterLayout;
        private StackLayout AppStep1UnitNotificationStack;
        private Label AppStep1LabelUnitNotification;
        private Image AppStep1ImgCloseUnitSettingNotification;
        private StackLayout AppStep1StackLayoutContent;
        private Label AppStep1LblRockType;
        private CustomPicker AppStep1PickerRockType;
        private Label AppStep1LblReferenceSteel;
        private CustomPicker AppStep1PickerReferenceSteel;
        private Label AppStep1LblWearSteel;
        private CustomPicker AppStep1PickerWearSteel;
        private Label AppStep1LblSelectGuide;
        private Label AppResultsLblNoticeDuroxite100;
        private StackLayout AppStep1StackLayoutServiceLifePercentageResult;
        private Image AppStep1ImgServiceLifeArrowLeftIconButton;
        private Label AppStep1LblServiceLifeResultPercentage;
        private Image AppStep1ImgServiceLifeArrowRightIconButton;
        private Label AppStep1LblServiceLifeResultSubTitleHeader;
        private Label AppStep1LblServiceLifeResultSubTitleHeaderTimes;
        private Label AppStep1LblServiceLifeResultGuide;
        private Button AppStep1BtnNext;

        public AppStep1() {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // Title holds the "AppStep1" set in InitializeComponent, so the page is tracked under
            // that name.
            AppcenterAnalyticEvents.Instance.TrackNavigationToPage(Title);
            // The unit notification is shown on every new calculation until it is closed.
            AppStep1UnitNotificationStack.IsVisible = true;
        }

        private void AppStep1LblUnitSettingNotification_Tapped(object sender, System.EventArgs e) {
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
            // Only sends a message; the handler of that message decides where to navigate.
            NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_AppStep1LblUnitSettingNotification_Tapped);
        }

        private void AppStep1ImgCloseUnitSettingNotification_Tapped(object sender, System.EventArgs e) {
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
            // Hides the notification for this page instance only; a new AppStep1 shows it again in
            // its constructor.
            AppStep1UnitNotificationStack.IsVisible = false;
        }

        // The pickers' SelectedIndex is bound TwoWay, so the view model takes the new selection;
        // the handlers track the choice.
        private void AppStep1PickerRockType_OnSelectedIndexChanged(object sender, System.EventArgs e) {
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
        }

        private void AppStep1PickerReferenceSteel_OnSelectedIndexChanged(object sender, System.EventArgs e) {
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
        }

        private void AppStep1PickerWearSteel_OnSelectedIndexChanged(object sender, System.EventArgs e) {
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
        }

        private void AppStep1ImgServiceLifeArrowLeftIconButton_Tapped(object sender, System.EventArgs e) {
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
            // The arrows only send requests; the new percentage and the arrows' own visibility
            // come back through bindings.
            CalculationMessenger.Instance.Send(CalculationMessenger.CalcMessages.CALC_SERVICE_LIFE_DECREASE);
        }

        private void AppStep1ImgServiceLifeArrowRightIconButton_Tapped(object sender, System.EventArgs e) {
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
            CalculationMessenger.Instance.Send(CalculationMessenger.CalcMessages.CALC_SERVICE_LIFE_INCREASE);
        }

        private void AppStep1BtnNext_Clicked(object sender, System.EventArgs e) {
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
            NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_AppStep1BtnNext_Clicked);
        }

        /// <summary>
        /// Every FindResource key must already be in Application.Current.Resources when the page is
        /// built. The Next button starts disabled, and the MultiTrigger enables it only while all
        /// three picker conditions match. When any condition stops matching, the trigger's setter
        /// is undone and the Disabled visual state's background applies again.
        /// </summary>
        private void InitializeComponent() {
            BindingContext = FindResource<object>("AppStep1VM");
            Title = "AppStep1";
            ControlTemplate = FindResource<ControlTemplate>("MainPageTemplate");

            AppStep1MasterLayout = new StackLayout();

            // Unit setting notification
            AppStep1UnitNotificationStack = new StackLayout {
                AutomationId = "AppStep1UnitNotificationStack",
                IsVisible = false,
                Margin = new Thickness(0, 0, 0, 6)
            };

            var notificationFrame = new Frame {
                BorderColor = Color.FromHex("#97233F"),
                BackgroundColor = Color.FromHex("#F9F9F9"),
                HasShadow = false,
                Padding = new Thickness(6, 0, 6, 0)
            };

            var notificationGrid = new Grid {
                ColumnSpacing = 0,
                RowSpacing = 2
            };
            notificationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            notificationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
            notificationGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });

            AppStep1LabelUnitNotification = new Label {
                AutomationId = "AppStep1LblUnitSettingNotification",
                Style = FindResource<Style>("AboveEntryLabel"),
                Margin = new Thickness(2)
            };
            Grid.SetColumn(AppStep1LabelUnitNotification, 0);
            Grid.SetRow(AppStep1LabelUnitNotification, 0);
            AppStep1LabelUnitNotification.SetBinding(Label.TextProperty,
                new Binding("AppStep1UnitNotificationText", converter: FindResource<IValueConverter>("NewLineConverter")));
            var labelNotificationTap = new TapGestureRecognizer();
            labelNotificationTap.Tapped += AppStep1LblUnitSettingNotification_Tapped;
            AppStep1LabelUnitNotification.GestureRecognizers.Add(labelNotificationTap);
            notificationGrid.Children.Add(AppStep1LabelUnitNotification);

            AppStep1ImgCloseUnitSettingNotification = new Image {
                AutomationId = "AppStep1ImgCloseUnitSettingNotification",
                Source = FindResource<ImageSource>("CloseIcon"),
                HeightRequest = 16,
                MinimumHeightRequest = 16,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(AppStep1ImgCloseUnitSettingNotification, 1);
            Grid.SetRow(AppStep1ImgCloseUnitSettingNotification, 0);
            var closeNotificationTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            closeNotificationTap.Tapped += AppStep1ImgCloseUnitSettingNotification_Tapped;
            AppStep1ImgCloseUnitSettingNotification.GestureRecognizers.Add(closeNotificationTap);
            notificationGrid.Children.Add(AppStep1ImgCloseUnitSettingNotification);

            notificationFrame.Content = notificationGrid;
            AppStep1UnitNotificationStack.Children.Add(notificationFrame);
            AppStep1MasterLayout.Children.Add(AppStep1UnitNotificationStack);

            // Content
            AppStep1StackLayoutContent = new StackLayout {
                AutomationId = "AppStep1StackLayoutContent",
                Orientation = StackOrientation.Vertical
            };

            // Rock type
            AppStep1LblRockType = CreateFieldLabel("AppStep1LblRockType");
            AppStep1PickerRockType = CreatePicker("AppStep1PickerRockType", "AppStep1LblRockTypePickerLabel",
                "AppStep1PickerRockTypeItemsSource", "AppStep1PickerRockTypeSelectedIndex");
            AppStep1PickerRockType.SelectedIndexChanged += AppStep1PickerRockType_OnSelectedIndexChanged;
            AppStep1StackLayoutContent.Children.Add(CreateFieldContainer(AppStep1LblRockType, AppStep1PickerRockType));

            // Reference steel
            AppStep1LblReferenceSteel = CreateFieldLabel("AppStep1LblReferenceSteel");
            AppStep1PickerReferenceSteel = CreatePicker("AppStep1PickerReferenceSteel", "AppStep1PickerReferenceSteelPickerLabel",
                "AppStep1PickerReferenceSteelItemsSource", "AppStep1PickerReferenceSelectedIndex");
            AppStep1PickerReferenceSteel.SelectedIndexChanged += AppStep1PickerReferenceSteel_OnSelectedIndexChanged;
            AppStep1StackLayoutContent.Children.Add(CreateFieldContainer(AppStep1LblReferenceSteel, AppStep1PickerReferenceSteel));

            // Wear steel
            AppStep1LblWearSteel = CreateFieldLabel("AppStep1LblWearSteel");
            AppStep1PickerWearSteel = CreatePicker("AppStep1PickerWearSteel", "AppStep1PickerWearSteelPickerLabel",
                "AppStep1PickerWearSteelItemsSource", "AppStep1PickerWearSteelSelectedIndex");
            AppStep1PickerWearSteel.SelectedIndexChanged += AppStep1PickerWearSteel_OnSelectedIndexChanged;
            AppStep1StackLayoutContent.Children.Add(CreateFieldContainer(AppStep1LblWearSteel, AppStep1PickerWearSteel));

            AppStep1LblSelectGuide = new Label {
                AutomationId = "AppStep1LblSelectGuide",
                Style = FindResource<Style>("ContentTextCenter"),
                HorizontalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0, 10, 0, 0)
            };
            AppStep1LblSelectGuide.SetBinding(Label.TextProperty, TranslateWearCalc("AppStep1LblSelectGuide"));
            AppStep1LblSelectGuide.SetBinding(VisualElement.IsVisibleProperty, new Binding("AppStep1LblSelectGuide_Visible"));
            AppStep1StackLayoutContent.Children.Add(AppStep1LblSelectGuide);

            AppResultsLblNoticeDuroxite100 = new Label {
                AutomationId = "AppResultsLblNoticeDuroxite100",
                HorizontalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0, 8, 0, 14),
                Style = FindResource<Style>("ContentTextCenter")
            };
            AppResultsLblNoticeDuroxite100.SetBinding(Label.TextProperty, TranslateWearCalc("AppResultsLblNoticeDuroxite100"));
            AppResultsLblNoticeDuroxite100.SetBinding(VisualElement.IsVisibleProperty, new Binding("AppResultsLblNoticeDuroxite100_Visible"));
            AppStep1StackLayoutContent.Children.Add(AppResultsLblNoticeDuroxite100);

            // Service life result
            AppStep1StackLayoutServiceLifePercentageResult = new StackLayout {
                AutomationId = "AppStep1StackLayoutServiceLifePercentageResult"
            };
            AppStep1StackLayoutServiceLifePercentageResult.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("AppStep1StackLayoutServiceLifePercentageResult_Visible"));

            var resultGrid = new Grid {
                HorizontalOptions = LayoutOptions.Center
            };
            resultGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
            resultGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(150) });
            resultGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
            resultGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });

            AppStep1ImgServiceLifeArrowLeftIconButton = new Image {
                AutomationId = "AppStep1ImgServiceLifeArrowLeftIconButton",
                Source = FindResource<ImageSource>("AngleLargeArrowLeft"),
                Style = FindResource<Style>("arrowLeftRightIconButtonImage")
            };
            AppStep1ImgServiceLifeArrowLeftIconButton.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("AppStep1ImgServiceLifeArrowLeftIconButton_Visible"));
            Grid.SetColumn(AppStep1ImgServiceLifeArrowLeftIconButton, 0);
            Grid.SetRow(AppStep1ImgServiceLifeArrowLeftIconButton, 0);
            var arrowLeftTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            arrowLeftTap.Tapped += AppStep1ImgServiceLifeArrowLeftIconButton_Tapped;
            AppStep1ImgServiceLifeArrowLeftIconButton.GestureRecognizers.Add(arrowLeftTap);
            resultGrid.Children.Add(AppStep1ImgServiceLifeArrowLeftIconButton);

            AppStep1LblServiceLifeResultPercentage = new Label {
                AutomationId = "AppStep1LblServiceLifeResultPercentage",
                Style = FindResource<Style>("CalculationChangeText")
            };
            AppStep1LblServiceLifeResultPercentage.SetBinding(Label.TextProperty, new Binding("AppStep1LblServiceLifeResultPercentage"));
            Grid.SetColumn(AppStep1LblServiceLifeResultPercentage, 1);
            Grid.SetRow(AppStep1LblServiceLifeResultPercentage, 0);
            resultGrid.Children.Add(AppStep1LblServiceLifeResultPercentage);

            AppStep1ImgServiceLifeArrowRightIconButton = new Image {
                AutomationId = "AppStep1ImgServiceLifeArrowRightIconButton",
                Source = FindResource<ImageSource>("AngleLargeArrowRight"),
                Style = FindResource<Style>("arrowLeftRightIconButtonImage")
            };
            AppStep1ImgServiceLifeArrowRightIconButton.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("AppStep1ImgServiceLifeArrowRightIconButton_Visible"));
            Grid.SetColumn(AppStep1ImgServiceLifeArrowRightIconButton, 2);
            Grid.SetRow(AppStep1ImgServiceLifeArrowRightIconButton, 0);
            var arrowRightTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            arrowRightTap.Tapped += AppStep1ImgServiceLifeArrowRightIconButton_Tapped;
            AppStep1ImgServiceLifeArrowRightIconButton.GestureRecognizers.Add(arrowRightTap);
            resultGrid.Children.Add(AppStep1ImgServiceLifeArrowRightIconButton);

            AppStep1StackLayoutServiceLifePercentageResult.Children.Add(resultGrid);

            AppStep1LblServiceLifeResultSubTitleHeader = new Label {
                AutomationId = "AppStep1LblServiceLifeResultSubTitleHeader",
                Style = FindResource<Style>("ContentTextCenter")
            };
            AppStep1LblServiceLifeResultSubTitleHeader.SetBinding(Label.TextProperty, TranslateWearCalc("AppStep1LblServiceLifeResultSubTitleHeader"));
            AppStep1LblServiceLifeResultSubTitleHeader.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("AppStep1LblServiceLifeResultSubTitleHeader_IsVisible"));
            AppStep1StackLayoutServiceLifePercentageResult.Children.Add(AppStep1LblServiceLifeResultSubTitleHeader);

            AppStep1LblServiceLifeResultSubTitleHeaderTimes = new Label {
                AutomationId = "AppStep1LblServiceLifeResultSubTitleHeaderTimes",
                Style = FindResource<Style>("ContentTextCenter")
            };
            AppStep1LblServiceLifeResultSubTitleHeaderTimes.SetBinding(Label.TextProperty, TranslateWearCalc("AppStep1LblServiceLifeResultSubTitleHeaderTimes"));
            AppStep1LblServiceLifeResultSubTitleHeaderTimes.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("AppStep1LblServiceLifeResultSubTitleHeaderTimes_IsVisible"));
            AppStep1StackLayoutServiceLifePercentageResult.Children.Add(AppStep1LblServiceLifeResultSubTitleHeaderTimes);

            AppStep1LblServiceLifeResultGuide = new Label {
                AutomationId = "AppStep1LblServiceLifeResultGuide",
                Style = FindResource<Style>("microHelperTextCenter")
            };
            AppStep1LblServiceLifeResultGuide.SetBinding(Label.TextProperty, TranslateWearCalc("AppStep1LblServiceLifeResultGuide"));
            AppStep1StackLayoutServiceLifePercentageResult.Children.Add(AppStep1LblServiceLifeResultGuide);

            AppStep1StackLayoutContent.Children.Add(AppStep1StackLayoutServiceLifePercentageResult);

            // Next button
            AppStep1BtnNext = new Button {
                AutomationId = "AppStep1BtnNext",
                Style = FindResource<Style>("buttonStyle"),
                IsEnabled = false
            };
            AppStep1BtnNext.SetBinding(Button.TextProperty,
                new TranslateExtension { Text = "AppStep1BtnNext" }.ProvideValue(null));
            AppStep1BtnNext.Clicked += AppStep1BtnNext_Clicked;

            var commonStates = new VisualStateGroup { Name = "CommonStates" };
            var disabledState = new VisualState { Name = "Disabled" };
            disabledState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#E5E5EA") });
            commonStates.States.Add(disabledState);
            var normalState = new VisualState { Name = "Normal" };
            normalState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#97233F") });
            commonStates.States.Add(normalState);
            VisualStateManager.GetVisualStateGroups(AppStep1BtnNext).Add(commonStates);

            var allSelectedTrigger = new MultiTrigger(typeof(Button));
            allSelectedTrigger.Conditions.Add(CreateSelectedCondition(AppStep1PickerRockType));
            allSelectedTrigger.Conditions.Add(CreateSelectedCondition(AppStep1PickerReferenceSteel));
            allSelectedTrigger.Conditions.Add(CreateSelectedCondition(AppStep1PickerWearSteel));
            allSelectedTrigger.Setters.Add(new Setter { Property = VisualElement.IsEnabledProperty, Value = true });
            AppStep1BtnNext.Triggers.Add(allSelectedTrigger);

            AppStep1StackLayoutContent.Children.Add(AppStep1BtnNext);

            AppStep1MasterLayout.Children.Add(AppStep1StackLayoutContent);
            Content = AppStep1MasterLayout;
        }

        private static T FindResource<T>(string key) {
            // A stored value of another type makes the direct cast throw instead of returning a
            // default.
            return (T)Application.Current.Resources[key];
        }

        private static BindingBase TranslateWearCalc(string key) {
            // In CreateFieldLabel the same key is both the AutomationId and the translation key,
            // so one string names the control and its text.
            return new TranslateWearCalcExtension { Text = key }.ProvideValue(null);
        }

        private static Label CreateFieldLabel(string key) {
            // InputTransparent lets taps on the label pass through to what lies beneath it.
            var label = new Label {
                AutomationId = key,
                Style = FindResource<Style>("AboveEntryLabel"),
                InputTransparent = true
            };
            label.SetBinding(Label.TextProperty, TranslateWearCalc(key));
            return label;
        }

        private static CustomPicker CreatePicker(string automationId, string titleKey, string itemsSourcePath, string selectedIndexPath) {
            var picker = new CustomPicker {
                AutomationId = automationId,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 40
            };
            picker.SetValue(CustomPicker.ImageProperty, "dropdownArrow.png");
            // The picker shows the translated title while nothing is selected.
            picker.SetBinding(Picker.TitleProperty, TranslateWearCalc(titleKey));
            picker.SetBinding(Picker.ItemsSourceProperty, new Binding(itemsSourcePath));
            picker.SetBinding(Picker.SelectedIndexProperty, new Binding(selectedIndexPath));
            return picker;
        }

        private static StackLayout CreateFieldContainer(Label label, CustomPicker picker) {
            var container = new StackLayout {
                Style = FindResource<Style>("FormFieldContainerStackLayout")
            };
            container.Children.Add(label);
            var pickerFrame = new Frame {
                Style = FindResource<Style>("PickerFrame"),
                Content = picker
            };
            // Wrapping the picker in a Frame lets the "PickerFrame" style draw its border.
            container.Children.Add(pickerFrame);
            return container;
        }

        private static BindingCondition CreateSelectedCondition(Picker picker) {
            // The binding reads the picker's own SelectedIndex, not the view model. The condition
            // holds only when the "dataZeroOrGt" converter returns a value equal to "true". A
            // picker with no selection has index -1.
            return new BindingCondition {
                Binding = new Binding("SelectedIndex", source: picker, converter: FindResource<IValueConverter>("dataZeroOrGt")),
                Value = "true"
            };
        }
    }
}
