/*
 * Builds in code a Xamarin.Forms page holding a comparison-mode picker, a service-life form, a
 * thickness form and a Next button, all bound to a view model taken from application resources.
 * The constructor runs InitializeComponent, which builds the controls once through helper
 * factories that bind each picker and entry-with-stepper to view-model properties by path.
 * View-model flags control which form shows. The Next button starts disabled, and a MultiTrigger
 * enables it once both pickers have a selection and all four entries hold text with no validation
 * error. Taps are tracked in analytics, and Next sends a navigation message instead of pushing a
 * page itself.
 */
using System;
using Microsoft.AppCenter.Analytics;
using SELROZA.WearCalc.AnalyticsAndLogs;
using SELROZA.WearCalc.CustomUIControls;
using SELROZA.WearCalc.Extensions;
using SELROZA.WearCalc.Messengers;
using Xamarin.Forms;

namespace SELROZA.WearCalc.Pages
{
    public partial class AppStep2 : ContentPage
    {
        private StackLayout AppStep2StackLayoutContent, AppStep2StackLayoutServiceLifeForm, AppStep2StackLayoutThicknessForm;
        private Label AppStep2LblComparisonMode, AppStep2LblServiceLifeForm, AppStep2LblUnitUsedForServiceLife, AppStep2LblThicknessForm;
        private CustomPicker AppStep2PickerComparisonMode, AppStep2PickerUnitUsedForServiceLife;
        private CustomEntryWithStepper AppStep2CurrentServiceLife, AppStep2TargetServiceLife, AppStep2CurrentThickness, AppStep2MinimumAllowedThickness;
        private Button AppStep2BtnNext;

        public AppStep2()
        {
            // This call must come before tracking, because Title is set inside InitializeComponent
            // and would otherwise still be null.
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            AppcenterAnalyticEvents.Instance.TrackNavigationToPage(Title);
        }

        // The pickers' SelectedIndex is bound TwoWay, so the view model takes the new selection;
        // the handlers track the choice.
        private void AppStep2PickerComparisonMode_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
        }

        private void AppStep2PickerUnitUsedForServiceLife_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
        }

        private void AppStep2BtnNext_Clicked(object sender, EventArgs e)
        {
            AppcenterAnalyticEvents.Instance.TrackTapControl((View)sender);
            // The page does not navigate itself; whatever subscribes to this message performs the
            // navigation.
            NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_AppStep2BtnNext_Clicked);
        }

        /// <summary>
        /// Every Resource lookup runs here, so a missing or mistyped resource key makes the page
        /// fail when it is constructed.
        /// </summary>
        private void InitializeComponent()
        {
            BindingContext = Resource<object>("AppStep2VM");
            Title = "AppStep2";
            ControlTemplate = Resource<ControlTemplate>("MainPageTemplate");

            AppStep2StackLayoutContent = new StackLayout
            {
                AutomationId = "AppStep2StackLayoutContent",
                Orientation = StackOrientation.Vertical
            };

            // Comparison mode
            var comparisonModeContainer = new StackLayout { Style = Resource<Style>("FormFieldContainerStackLayout") };

            AppStep2LblComparisonMode = new Label { AutomationId = "AppStep2LblComparisonMode" };
            AppStep2LblComparisonMode.SetBinding(Label.TextProperty, TranslateWearCalc("AppStep2LblComparisonMode"));
            AppStep2LblComparisonMode.Style = Resource<Style>("AboveEntryLabel");
            comparisonModeContainer.Children.Add(AppStep2LblComparisonMode);

            AppStep2PickerComparisonMode = CreatePicker(
                "AppStep2PickerComparisonMode",
                "AppStep2LblComparisonModePickerLabel",
                AppStep2PickerComparisonMode_OnSelectedIndexChanged,
                "AppStep2PickerComparisonModeItemsSource",
                "AppStep2PickerComparisonModeSelectedIndex");
            comparisonModeContainer.Children.Add(new Frame
            {
                Style = Resource<Style>("PickerFrame"),
                Content = AppStep2PickerComparisonMode
            });
            AppStep2StackLayoutContent.Children.Add(comparisonModeContainer);

            // Separator
            var separatorGrid = new Grid { Margin = new Thickness(0, 6, 0, 6) };
            separatorGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            separatorGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2) });
            var separator = new BoxView { BackgroundColor = Color.LightGray };
            Grid.SetColumn(separator, 0);
            Grid.SetRow(separator, 0);
            separatorGrid.Children.Add(separator);
            AppStep2StackLayoutContent.Children.Add(separatorGrid);

            // Service life form
            AppStep2StackLayoutServiceLifeForm = new StackLayout { AutomationId = "AppStep2StackLayoutServiceLifeForm" };
            AppStep2StackLayoutServiceLifeForm.SetBinding(VisualElement.IsVisibleProperty, "AppStep2StackLayoutServiceLifeForm_IsVisible");

            AppStep2LblServiceLifeForm = new Label { AutomationId = "AppStep2LblServiceLifeForm" };
            AppStep2LblServiceLifeForm.SetBinding(Label.TextProperty, TranslateWearCalc("AppStep2LblServiceLifeForm"));
            AppStep2LblServiceLifeForm.Style = Resource<Style>("ContentText");
            AppStep2StackLayoutServiceLifeForm.Children.Add(AppStep2LblServiceLifeForm);

            var serviceLifeUnitContainer = new StackLayout { Style = Resource<Style>("FormFieldContainerStackLayout") };

            AppStep2LblUnitUsedForServiceLife = new Label { AutomationId = "AppStep2LblUnitUsedForServiceLife" };
            AppStep2LblUnitUsedForServiceLife.SetBinding(Label.TextProperty, TranslateWearCalc("AppStep2LblUnitUsedForServiceLife"));
            AppStep2LblUnitUsedForServiceLife.Style = Resource<Style>("AboveEntryLabel");
            serviceLifeUnitContainer.Children.Add(AppStep2LblUnitUsedForServiceLife);

            AppStep2PickerUnitUsedForServiceLife = CreatePicker(
                "AppStep2PickerUnitUsedForServiceLife",
                "AppStep2PickerUnitUsedForServiceLife",
                AppStep2PickerUnitUsedForServiceLife_OnSelectedIndexChanged,
                "AppStep2PickerUnitUsedForServiceLifeItemsSource",
                "AppStep2PickerUnitUsedForServiceLifeSelectedIndex");
            serviceLifeUnitContainer.Children.Add(new Frame
            {
                Style = Resource<Style>("PickerFrame"),
                Content = AppStep2PickerUnitUsedForServiceLife
            });
            AppStep2StackLayoutServiceLifeForm.Children.Add(serviceLifeUnitContainer);

            AppStep2CurrentServiceLife = CreateEntryWithStepper(
                "AppStep2CurrentServiceLife",
                null,
                "AppStep2LblCurrentServiceLife",
                "ServiceLifeUnitText",
                "CurrentServiceLife");
            AppStep2StackLayoutServiceLifeForm.Children.Add(AppStep2CurrentServiceLife);

            AppStep2TargetServiceLife = CreateEntryWithStepper(
                "AppStep2TargetServiceLife",
                "AppStep2LblTargetServiceLife_IsVisible",
                "AppStep2LblTargetServiceLife",
                "ServiceLifeUnitText",
                "TargetServiceLife");
            AppStep2StackLayoutServiceLifeForm.Children.Add(AppStep2TargetServiceLife);

            AppStep2StackLayoutContent.Children.Add(AppStep2StackLayoutServiceLifeForm);

            // Thickness form
            AppStep2StackLayoutThicknessForm = new StackLayout { AutomationId = "AppStep2StackLayoutThicknessForm" };
            AppStep2StackLayoutThicknessForm.SetBinding(VisualElement.IsVisibleProperty, "AppStep2StackLayoutThicknessForm_IsVisible");

            AppStep2LblThicknessForm = new Label { AutomationId = "AppStep2LblThicknessForm" };
            AppStep2LblThicknessForm.SetBinding(Label.TextProperty, TranslateWearCalc("AppStep2LblThicknessForm"));
            AppStep2LblThicknessForm.Margin = new Thickness(0, 15, 0, 0);
            AppStep2LblThicknessForm.Style = Resource<Style>("ContentText");
            AppStep2StackLayoutThicknessForm.Children.Add(AppStep2LblThicknessForm);

            AppStep2CurrentThickness = CreateEntryWithStepper(
                "AppStep2CurrentThickness",
                null,
                "AppStep2LblCurrentThickness",
                "MeasurementUnitText",
                "CurrentThickness");
            AppStep2StackLayoutThicknessForm.Children.Add(AppStep2CurrentThickness);

            AppStep2MinimumAllowedThickness = CreateEntryWithStepper(
                "AppStep2MinimumAllowedThickness",
                "AppStep2StackLayoutMinimumAllowedThickness_IsVisible",
                "AppStep2LblMinimumAllowedThickness",
                "MeasurementUnitText",
                "MinimumAllowedThickness");
            AppStep2StackLayoutThicknessForm.Children.Add(AppStep2MinimumAllowedThickness);

            AppStep2StackLayoutContent.Children.Add(AppStep2StackLayoutThicknessForm);

            // Next button
            AppStep2BtnNext = new Button { AutomationId = "AppStep2BtnNext" };
            AppStep2BtnNext.SetBinding(Button.TextProperty,
                new TranslateExtension { Text = "AppStep2BtnNext" }.ProvideValue(null));
            AppStep2BtnNext.Clicked += AppStep2BtnNext_Clicked;
            AppStep2BtnNext.Margin = new Thickness(0, 20, 0, 20);
            AppStep2BtnNext.Style = Resource<Style>("buttonStyle");
            AppStep2BtnNext.IsEnabled = false;

            var disabledState = new VisualState { Name = "Disabled" };
            disabledState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#E5E5EA") });
            var normalState = new VisualState { Name = "Normal" };
            normalState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#97233F") });
            var commonStates = new VisualStateGroup { Name = "CommonStates" };
            commonStates.States.Add(disabledState);
            commonStates.States.Add(normalState);
            VisualStateManager.GetVisualStateGroups(AppStep2BtnNext).Add(commonStates);

            var enableTrigger = new MultiTrigger(typeof(Button));
            enableTrigger.Conditions.Add(Condition(AppStep2PickerComparisonMode, "SelectedIndex", "dataZeroOrGt", "true"));
            enableTrigger.Conditions.Add(Condition(AppStep2PickerUnitUsedForServiceLife, "SelectedIndex", "dataZeroOrGt", "true"));
            enableTrigger.Conditions.Add(Condition(AppStep2CurrentServiceLife, "EntryText.Length", "dataHasBeenEntered", "true"));
            enableTrigger.Conditions.Add(Condition(AppStep2TargetServiceLife, "EntryText.Length", "dataHasBeenEntered", "true"));
            enableTrigger.Conditions.Add(Condition(AppStep2CurrentServiceLife, "ValidationError", null, "false"));
            enableTrigger.Conditions.Add(Condition(AppStep2TargetServiceLife, "ValidationError", null, "false"));
            enableTrigger.Conditions.Add(Condition(AppStep2CurrentThickness, "EntryText.Length", "dataHasBeenEntered", "true"));
            enableTrigger.Conditions.Add(Condition(AppStep2MinimumAllowedThickness, "EntryText.Length", "dataHasBeenEntered", "true"));
            enableTrigger.Conditions.Add(Condition(AppStep2CurrentThickness, "ValidationError", null, "false"));
            enableTrigger.Conditions.Add(Condition(AppStep2MinimumAllowedThickness, "ValidationError", null, "false"));
            enableTrigger.Setters.Add(new Setter { Property = VisualElement.IsEnabledProperty, Value = true });
            AppStep2BtnNext.Triggers.Add(enableTrigger);

            AppStep2StackLayoutContent.Children.Add(AppStep2BtnNext);

            Content = AppStep2StackLayoutContent;
        }

        private static CustomPicker CreatePicker(string automationId, string titleKey, EventHandler selectedIndexChanged, string itemsSourcePath, string selectedIndexPath)
        {
            var picker = new CustomPicker
            {
                AutomationId = automationId,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 40
            };
            picker.SetValue(CustomPicker.ImageProperty, "dropdownArrow.png");
            picker.SetBinding(Picker.TitleProperty, TranslateWearCalc(titleKey));
            picker.SelectedIndexChanged += selectedIndexChanged;
            picker.SetBinding(Picker.ItemsSourceProperty, itemsSourcePath);
            picker.SetBinding(Picker.SelectedIndexProperty, selectedIndexPath);
            return picker;
        }

        private static CustomEntryWithStepper CreateEntryWithStepper(string automationId, string isVisiblePath, string headerKey, string unitTextPath, string valuePath)
        {
            var entry = new CustomEntryWithStepper { AutomationId = automationId };
            // With a null path the entry has no visibility binding and is shown whenever its
            // parent form is visible.
            if (isVisiblePath != null)
            {
                entry.SetBinding(VisualElement.IsVisibleProperty, isVisiblePath);
            }
            entry.SetBinding(CustomEntryWithStepper.HeaderLabelTextProperty, TranslateWearCalc(headerKey));
            entry.SetBinding(CustomEntryWithStepper.EntryUnitTextProperty, unitTextPath);
            entry.ImagePathValidationErrorIcon = Resource<string>("ErrorIcon");
            // Entry text goes through the CommaToDot converter on its way to and from the value
            // property.
            entry.SetBinding(CustomEntryWithStepper.EntryTextProperty,
                new Binding(valuePath, converter: Resource<IValueConverter>("CommaToDot")));
            // Stepper settings follow a naming convention on the view model: for valuePath
            // "CurrentThickness" this binds "CurrentThicknessStepperIncrement",
            // "CurrentThicknessMaximumValue" and "CurrentThicknessMinimumValue".
            entry.SetBinding(CustomEntryWithStepper.StepperIncrementProperty, valuePath + "StepperIncrement");
            entry.SetBinding(CustomEntryWithStepper.MaximumStepperValueProperty, valuePath + "MaximumValue");
            entry.SetBinding(CustomEntryWithStepper.MinimumStepperValueProperty, valuePath + "MinimumValue");
            entry.SetBinding(CustomEntryWithStepper.StepperValueProperty, valuePath);
            // Starting at false means the Next trigger's ValidationError conditions already hold
            // before any input is made.
            entry.SetValue(CustomEntryWithStepper.ValidationErrorProperty, false);
            return entry;
        }

        /// <summary>
        /// The binding's source is the given control, not the page's BindingContext, so each
        /// condition watches that control's own property; with a null key the raw property value is
        /// compared.
        /// </summary>
        private static BindingCondition Condition(BindableObject source, string path, string converterKey, string value)
        {
            var converter = converterKey == null ? null : Resource<IValueConverter>(converterKey);
            return new BindingCondition
            {
                Binding = new Binding(path, converter: converter, source: source),
                Value = value
            };
        }

        private static BindingBase TranslateWearCalc(string key)
        {
            return new TranslateWearCalcExtension { Text = key }.ProvideValue(null);
        }

        private static T Resource<T>(string key)
        {
            // A value of another type makes this cast throw InvalidCastException.
            return (T)Application.Current.Resources[key];
        }
    }
}
