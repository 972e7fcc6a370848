/*
 * Builds the results page's view tree in code. It stacks bound header labels, a divider, the
 * service-life and thickness sections, a notice, a chart of labels laid over an image, and a row
 * of tappable action labels. Most label texts bind to properties of the BindingContext taken from
 * the "AppResultsVM" resource, or to translation bindings, and several sections bind IsVisible to
 * "_Visible" properties. Styles, images and the view model all come from
 * Application.Current.Resources, so those keys must exist when InitializeComponent runs.
 */
using SELROZA.WearCalc.Extensions;
using Xamarin.Forms;

namespace SELROZA.WearCalc.Pages {

	public partial class AppResults : ContentPage {

		private StackLayout AppResultsStackLayoutContent, AppResultsStackLayoutServiceLifeResults, AppResultsStackLayoutThicknessResults, AppResultsStackLayoutCombinedResultsGraph;
		private Grid AppResultsGridHorizontalLine;
		/// <summary>
		/// The inner chart area has a fixed width of 350 and an X-proportional position of 0.5,
		/// which centres it horizontally in the outer layout.
		/// </summary>
		private AbsoluteLayout AppResultsAbsLayoutGraph, AppResultsChartAbsoluteLayoutArea;
		private Image AppResultsImgCombinedResultGraphPath;
		private Label AppResultsLblTopHeaderOreSelection, AppResultsLblTopHeaderUpgradingFrom, AppResultsLblTopHeaderUpgradingTo, AppResultsLblTopHeaderEstimatedServiceLife,
			AppResultsLblHoursValue, AppResultsLblHours, AppResultsLblServiceLifeIncreaseValue, AppResultsLblServiceLifeIncrease, AppResultsLblTopHeaderCorrespondingThickness,
			AppResultsLblCorrespondingThicknessValue, AppResultsLblCorrespondingThickness, AppResultsLblReducedWeightValue, AppResultsLblReducedWeight, AppResultsLblNoticeDuroxite100;
		private Label ChartLblBeforeUpgrading, ChartLblAfterUpgrading, ChartLblThick1, ChartLblThick2, ChartLblThick3, ChartLblThick4, ChartLblThick5,
			ChartLblThickUnit1, ChartLblThickUnit2, ChartLblThickUnit3, ChartLblThickUnit4, ChartLblThickUnit5, ChartLblLife1, ChartLblLife2, ChartLblLife3, ChartLblLife4, ChartLblLife5,
			ChartLblLifeUnit1, ChartLblLifeUnit2, ChartLblLifeUnit3, ChartLblLifeUnit4, ChartLblLifeUnit5;
		private Label AppResultsLblActionShare, AppResultsLblActionSave, AppResultsLblActionClose;

		/// <summary>
		/// Used for the captions, the first thickness label and all service-life labels; the other
		/// thickness labels are white.
		/// </summary>
		private static readonly Color ChartGrayText = Color.FromRgb(142, 142, 147);

		/// <summary>
		/// Content is set only at the end, once the whole tree is built.
		/// </summary>
		private void InitializeComponent() {
			BindingContext = GetResource("AppResultsVM");
			Title = "AppResults";
			ControlTemplate = (ControlTemplate)GetResource("MainPageTemplate");

			AppResultsStackLayoutContent = new StackLayout {
				AutomationId = "AppResultsStackLayoutContent",
				Orientation = StackOrientation.Vertical
			};

			AppResultsLblTopHeaderOreSelection = CreateHeaderLabel("AppResultsLblTopHeaderOreSelection");
			AppResultsLblTopHeaderUpgradingFrom = CreateHeaderLabel("AppResultsLblTopHeaderUpgradingFrom");
			AppResultsLblTopHeaderUpgradingTo = CreateHeaderLabel("AppResultsLblTopHeaderUpgradingTo");
			AppResultsStackLayoutContent.Children.Add(AppResultsLblTopHeaderOreSelection);
			AppResultsStackLayoutContent.Children.Add(AppResultsLblTopHeaderUpgradingFrom);
			AppResultsStackLayoutContent.Children.Add(AppResultsLblTopHeaderUpgradingTo);

			AppResultsGridHorizontalLine = new Grid();
			AppResultsGridHorizontalLine.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			AppResultsGridHorizontalLine.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2) });
			AppResultsGridHorizontalLine.Children.Add(new BoxView { BackgroundColor = Color.LightGray }, 0, 0);
			AppResultsStackLayoutContent.Children.Add(AppResultsGridHorizontalLine);

			// Estimated service life
			AppResultsStackLayoutServiceLifeResults = new StackLayout {
				AutomationId = "AppResultsStackLayoutServiceLifeResults",
				Margin = new Thickness(0, 20, 0, 0),
				Orientation = StackOrientation.Vertical
			};
			AppResultsStackLayoutServiceLifeResults.SetBinding(VisualElement.IsVisibleProperty, new Binding("AppResultsStackLayoutServiceLifeResults_Visible"));

			AppResultsLblTopHeaderEstimatedServiceLife = CreateSectionHeaderLabel("AppResultsLblTopHeaderEstimatedServiceLife");
			AppResultsStackLayoutServiceLifeResults.Children.Add(AppResultsLblTopHeaderEstimatedServiceLife);

			var serviceLifeRow = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				Padding = new Thickness(15, 4, 15, 10),
				HorizontalOptions = LayoutOptions.CenterAndExpand
			};

			var hoursColumn = new StackLayout {
				Orientation = StackOrientation.Vertical,
				HorizontalOptions = LayoutOptions.EndAndExpand
			};
			AppResultsLblHoursValue = CreateStyledLabel("AppResultsLblHoursValue", "ResultEstimatedServiceLife", "ResultValueText");
			AppResultsLblHours = CreateStyledLabel("AppResultsLblHours", "ServiceLifeUnitText", "microHelperTextCenter");
			hoursColumn.Children.Add(AppResultsLblHoursValue);
			hoursColumn.Children.Add(AppResultsLblHours);
			serviceLifeRow.Children.Add(hoursColumn);

			var increaseColumn = new StackLayout {
				Orientation = StackOrientation.Vertical,
				HorizontalOptions = LayoutOptions.StartAndExpand
			};
			AppResultsLblServiceLifeIncreaseValue = CreateStyledLabel("AppResultsLblServiceLifeIncreaseValue", "ResultEstimatedServiceLifeIncrease", "ResultValueText");
			AppResultsLblServiceLifeIncrease = CreateStyledLabel("AppResultsLblServiceLifeIncrease", "AppResultsLblServiceLifeIncrease", "microHelperTextCenter");
			increaseColumn.Children.Add(AppResultsLblServiceLifeIncreaseValue);
			increaseColumn.Children.Add(AppResultsLblServiceLifeIncrease);
			serviceLifeRow.Children.Add(increaseColumn);

			AppResultsStackLayoutServiceLifeResults.Children.Add(serviceLifeRow);
			AppResultsStackLayoutContent.Children.Add(AppResultsStackLayoutServiceLifeResults);

			// Corresponding thickness
			AppResultsStackLayoutThicknessResults = new StackLayout {
				AutomationId = "AppResultsStackLayoutThicknessResults",
				Margin = new Thickness(0, 20, 0, 0),
				Orientation = StackOrientation.Vertical
			};
			AppResultsStackLayoutThicknessResults.SetBinding(VisualElement.IsVisibleProperty, new Binding("AppResultsStackLayoutThicknessResults_Visible"));

			AppResultsLblTopHeaderCorrespondingThickness = CreateSectionHeaderLabel("AppResultsLblTopHeaderCorrespondingThickness");
			AppResultsStackLayoutThicknessResults.Children.Add(AppResultsLblTopHeaderCorrespondingThickness);

			var thicknessRow = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				Padding = new Thickness(15, 10, 15, 10),
				HorizontalOptions = LayoutOptions.CenterAndExpand
			};

			var thicknessColumn = new StackLayout {
				Orientation = StackOrientation.Vertical,
				HorizontalOptions = LayoutOptions.EndAndExpand
			};
			AppResultsLblCorrespondingThicknessValue = CreateStyledLabel("AppResultsLblCorrespondingThicknessValue", "ResultThicknessReduction", "ResultValueText");
			AppResultsLblCorrespondingThickness = CreateStyledLabel("AppResultsLblCorrespondingThickness", "MeasurementUnitText", "microHelperTextCenter");
			thicknessColumn.Children.Add(AppResultsLblCorrespondingThicknessValue);
			thicknessColumn.Children.Add(AppResultsLblCorrespondingThickness);
			thicknessRow.Children.Add(thicknessColumn);

			var weightColumn = new StackLayout {
				Orientation = StackOrientation.Vertical,
				HorizontalOptions = LayoutOptions.StartAndExpand
			};
			AppResultsLblReducedWeightValue = CreateStyledLabel("AppResultsLblReducedWeightValue", "ResultReducedWeightPercentage", "ResultValueText");
			AppResultsLblReducedWeight = CreateStyledLabel("AppResultsLblReducedWeight", "AppResultsLblReducedWeight", "microHelperTextCenter");
			weightColumn.Children.Add(AppResultsLblReducedWeightValue);
			weightColumn.Children.Add(AppResultsLblReducedWeight);
			thicknessRow.Children.Add(weightColumn);

			AppResultsStackLayoutThicknessResults.Children.Add(thicknessRow);
			AppResultsStackLayoutContent.Children.Add(AppResultsStackLayoutThicknessResults);

			// Product notice
			AppResultsLblNoticeDuroxite100 = new Label {
				AutomationId = "AppResultsLblNoticeDuroxite100",
				HorizontalTextAlignment = TextAlignment.Center,
				Margin = new Thickness(0, 10, 0, 14),
				Style = (Style)GetResource("ContentTextCenter")
			};
			AppResultsLblNoticeDuroxite100.SetBinding(Label.TextProperty, TranslateWearCalc("AppResultsLblNoticeDuroxite100"));
			AppResultsLblNoticeDuroxite100.SetBinding(VisualElement.IsVisibleProperty, new Binding("AppResultsLblNoticeDuroxite100_Visible"));
			AppResultsStackLayoutContent.Children.Add(AppResultsLblNoticeDuroxite100);

			// Combined results chart
			AppResultsStackLayoutCombinedResultsGraph = new StackLayout {
				AutomationId = "AppResultsStackLayoutCombinedResultsGraph",
				Orientation = StackOrientation.Vertical,
				Padding = new Thickness(0, 0),
				Margin = new Thickness(0, 0)
			};
			AppResultsStackLayoutCombinedResultsGraph.SetBinding(VisualElement.IsVisibleProperty, new Binding("AppResultsStackLayoutCombinedResultsGraph_Visible"));

			AppResultsAbsLayoutGraph = new AbsoluteLayout { BackgroundColor = Color.Transparent };

			AppResultsChartAbsoluteLayoutArea = new AbsoluteLayout { BackgroundColor = Color.Transparent };
			AbsoluteLayout.SetLayoutBounds(AppResultsChartAbsoluteLayoutArea, new Rectangle(0.5, 0, 350, 350));
			AbsoluteLayout.SetLayoutFlags(AppResultsChartAbsoluteLayoutArea, AbsoluteLayoutFlags.XProportional);

			AppResultsImgCombinedResultGraphPath = new Image {
				AutomationId = "AppResultsImgCombinedResultGraphPath",
				Source = (ImageSource)GetResource("ResultGraphSmall"),
				Style = (Style)GetResource("ContentResultGraphImage"),
				Aspect = Aspect.AspectFill
			};
			AbsoluteLayout.SetLayoutBounds(AppResultsImgCombinedResultGraphPath, new Rectangle(0, 0, 1, 1));
			AbsoluteLayout.SetLayoutFlags(AppResultsImgCombinedResultGraphPath, AbsoluteLayoutFlags.All);
			AppResultsChartAbsoluteLayoutArea.Children.Add(AppResultsImgCombinedResultGraphPath);

			ChartLblBeforeUpgrading = CreateChartLabel(TranslateWearCalc("ResultChartLblBeforeUpgrading"), new Rectangle(0.05, 0.07, 130, 50), TextAlignment.Start, TextAlignment.Start, NamedSize.Small, ChartGrayText);
			ChartLblAfterUpgrading = CreateChartLabel(TranslateWearCalc("ResultChartLblAfterUpgrading"), new Rectangle(0.71, 0.07, 130, 50), TextAlignment.Start, TextAlignment.Start, NamedSize.Small, ChartGrayText);

			ChartLblThick1 = CreateChartLabel(new Binding("ChartCurrentThickness"), new Rectangle(0.079, 0.58, 42, 25), TextAlignment.Center, TextAlignment.Center, NamedSize.Small, ChartGrayText);
			ChartLblThickUnit1 = CreateChartLabel(new Binding("MeasurementUnitText"), new Rectangle(0.079, 0.63, 42, 20), TextAlignment.Center, TextAlignment.Center, NamedSize.Micro, ChartGrayText);
			ChartLblThick2 = CreateChartLabel(new Binding("ChartThicknessMinimumValue"), new Rectangle(0.32, 0.58, 42, 25), TextAlignment.Center, TextAlignment.Center, NamedSize.Small, Color.White);
			ChartLblThickUnit2 = CreateChartLabel(new Binding("MeasurementUnitText"), new Rectangle(0.32, 0.63, 42, 20), TextAlignment.Center, TextAlignment.Center, NamedSize.Micro, Color.White);
			ChartLblThick3 = CreateChartLabel(new Binding("ResultThicknessReduction"), new Rectangle(0.54, 0.58, 42, 25), TextAlignment.Center, TextAlignment.Center, NamedSize.Small, Color.White);
			ChartLblThickUnit3 = CreateChartLabel(new Binding("MeasurementUnitText"), new Rectangle(0.54, 0.63, 42, 20), TextAlignment.Center, TextAlignment.Center, NamedSize.Micro, Color.White);
			ChartLblThick4 = CreateChartLabel(new Binding("ChartThicknessMiddleValue"), new Rectangle(0.733, 0.58, 42, 25), TextAlignment.Center, TextAlignment.Center, NamedSize.Small, Color.White);
			ChartLblThickUnit4 = CreateChartLabel(new Binding("MeasurementUnitText"), new Rectangle(0.733, 0.63, 42, 20), TextAlignment.Center, TextAlignment.Center, NamedSize.Micro, Color.White);
			ChartLblThick5 = CreateChartLabel(new Binding("ChartCurrentThickness"), new Rectangle(0.914, 0.58, 42, 25), TextAlignment.Center, TextAlignment.Center, NamedSize.Small, Color.White);
			ChartLblThickUnit5 = CreateChartLabel(new Binding("MeasurementUnitText"), new Rectangle(0.914, 0.63, 42, 20), TextAlignment.Center, TextAlignment.Center, NamedSize.Micro, Color.White);

			ChartLblLife1 = CreateChartLabel(new Binding("ChartCurrentServiceLife"), new Rectangle(0.07, 0.86, 55, 25), TextAlignment.Start, TextAlignment.Center, NamedSize.Small, ChartGrayText);
			ChartLblLifeUnit1 = CreateChartLabel(new Binding("ServiceLifeUnitText"), new Rectangle(0.079, 0.91, 42, 20), TextAlignment.Start, TextAlignment.Center, NamedSize.Micro, ChartGrayText);
			ChartLblLife2 = CreateChartLabel(new Binding("ChartCurrentServiceLife"), new Rectangle(0.32, 0.86, 55, 25), TextAlignment.Start, TextAlignment.Center, NamedSize.Small, ChartGrayText);
			ChartLblLifeUnit2 = CreateChartLabel(new Binding("ServiceLifeUnitText"), new Rectangle(0.32, 0.91, 42, 20), TextAlignment.Start, TextAlignment.Center, NamedSize.Micro, ChartGrayText);
			ChartLblLife3 = CreateChartLabel(new Binding("ResultEstimatedServiceLife"), new Rectangle(0.54, 0.86, 55, 25), TextAlignment.Start, TextAlignment.Center, NamedSize.Small, ChartGrayText);
			ChartLblLifeUnit3 = CreateChartLabel(new Binding("ServiceLifeUnitText"), new Rectangle(0.54, 0.91, 42, 20), TextAlignment.Start, TextAlignment.Center, NamedSize.Micro, ChartGrayText);
			ChartLblLife4 = CreateChartLabel(new Binding("ChartEstimatedServiceLifeMiddleValue"), new Rectangle(0.733, 0.86, 55, 25), TextAlignment.Start, TextAlignment.Center, NamedSize.Small, ChartGrayText);
			ChartLblLifeUnit4 = CreateChartLabel(new Binding("ServiceLifeUnitText"), new Rectangle(0.733, 0.91, 42, 20), TextAlignment.Start, TextAlignment.Center, NamedSize.Micro, ChartGrayText);
			ChartLblLife5 = CreateChartLabel(new Binding("ChartServiceLifetimeMaxvalue"), new Rectangle(0.92, 0.86, 55, 25), TextAlignment.Start, TextAlignment.Center, NamedSize.Small, ChartGrayText);
			ChartLblLifeUnit5 = CreateChartLabel(new Binding("ServiceLifeUnitText"), new Rectangle(0.914, 0.91, 42, 20), TextAlignment.Start, TextAlignment.Center, NamedSize.Micro, ChartGrayText);
			ChartLblLifeUnit5.AutomationId = "ResultsLblLastServiceLifeUnit";

			AppResultsChartAbsoluteLayoutArea.Children.Add(ChartLblBeforeUpgrading);
			AppResultsChartAbsoluteLayoutArea.Children.Add(ChartLblAfterUpgrading);
			AppResultsChartAbsoluteLayoutArea.Children.Add(ChartLblThick1);
			AppResultsChartAbsoluteLayoutArea.Children.Add(ChartLblThickUnit1);
			AppResultsChartAbsoluteLayoutArea.Children.Add(ChartLblThick2);
			AppResultsChartAbsoluteLayoutArea.Children.Add(ChartLblThickUnit2);
			AppResultsChartAbsoluteLayoutArea.Children.Add(ChartLblThick3);
			AppResultsChartAbsoluteLayoutArea.Children.Add(ChartLblThickUnit3);
			AppResultsChartAbsoluteLayoutArea.Children.Add(ChartLblThick4);
			AppResultsChartAbsoluteLayoutArea.Children.Add(ChartLblThickUnit4);
			AppResultsChartAbsoluteLayoutArea.Children.Add(ChartLblThick5);
			AppResultsChartAbsoluteLayoutArea.Children.Add(ChartLblThickUnit5);
			AppResultsChartAbsoluteLayoutArea.Children.Add(ChartLblLife1);
			AppResultsChartAbsoluteLayoutArea.Children.Add(ChartLblLifeUnit1);
			AppResultsChartAbsoluteLayoutArea.Children.Add(ChartLblLife2);
			AppResultsChartAbsoluteLayoutArea.Children.Add(ChartLblLifeUnit2);
			AppResultsChartAbsoluteLayoutArea.Children.Add(ChartLblLife3);
			AppResultsChartAbsoluteLayoutArea.Children.Add(ChartLblLifeUnit3);
			AppResultsChartAbsoluteLayoutArea.Children.Add(ChartLblLife4);
			AppResultsChartAbsoluteLayoutArea.Children.Add(ChartLblLifeUnit4);
			AppResultsChartAbsoluteLayoutArea.Children.Add(ChartLblLife5);
			AppResultsChartAbsoluteLayoutArea.Children.Add(ChartLblLifeUnit5);

			AppResultsAbsLayoutGraph.Children.Add(AppResultsChartAbsoluteLayoutArea);
			AppResultsStackLayoutCombinedResultsGraph.Children.Add(AppResultsAbsLayoutGraph);
			AppResultsStackLayoutContent.Children.Add(AppResultsStackLayoutCombinedResultsGraph);

			// Share, save and close
			var actionsRow = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.Center,
				Spacing = 30,
				Margin = new Thickness(0, 20, 0, 0)
			};
			AppResultsLblActionShare = CreateActionLabel("AppResultsLblActionShare", AppResultsLblActionShare_Tapped);
			AppResultsLblActionSave = CreateActionLabel("AppResultsLblActionSave", AppResultsLblActionSave_Tapped);
			AppResultsLblActionClose = CreateActionLabel("AppResultsLblActionClose", AppResultsLblActionClose_Tapped);
			actionsRow.Children.Add(AppResultsLblActionShare);
			actionsRow.Children.Add(AppResultsLblActionSave);
			actionsRow.Children.Add(AppResultsLblActionClose);
			AppResultsStackLayoutContent.Children.Add(actionsRow);

			Content = AppResultsStackLayoutContent;
		}

		private static object GetResource(string key) {
			return Application.Current.Resources[key];
		}

		private static BindingBase TranslateWearCalc(string key) {
			return new TranslateWearCalcExtension { Text = key }.ProvideValue(null);
		}

		private static Label CreateHeaderLabel(string name) {
			var label = new Label {
				AutomationId = name,
				HorizontalTextAlignment = TextAlignment.Center,
				Style = (Style)GetResource("ResultsText")
			};
			// The binding path equals the AutomationId, so the view model needs a property with
			// this exact name.
			label.SetBinding(Label.TextProperty, new Binding(name));
			return label;
		}

		private static Label CreateSectionHeaderLabel(string name) {
			var label = new Label {
				AutomationId = name,
				HorizontalTextAlignment = TextAlignment.Center,
				Style = (Style)GetResource("ContentTextCenter")
			};
			// Section headers differ from header labels by showing translated calculation text
			// instead of a view-model value.
			label.SetBinding(Label.TextProperty, TranslateWearCalc(name));
			return label;
		}

		private static Label CreateStyledLabel(string automationId, string path, string styleKey) {
			var label = new Label {
				AutomationId = automationId,
				Style = (Style)GetResource(styleKey)
			};
			label.SetBinding(Label.TextProperty, new Binding(path));
			return label;
		}

		private static Label CreateActionLabel(string name, System.EventHandler tapped) {
			var label = new Label {
				AutomationId = name,
				Style = (Style)GetResource("hyperlinkText")
			};
			// The action texts are app texts (Translator), not calculation texts.
			label.SetBinding(Label.TextProperty, new TranslateExtension { Text = name }.ProvideValue(null));
			var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			// Each action label gets its page handler through this single-tap recognizer.
			tap.Tapped += tapped;
			label.GestureRecognizers.Add(tap);
			return label;
		}

		/// <summary>
		/// Bounds position is a fraction of the free space and size is absolute. For example, with
		/// (0.32, 0.58, 42, 25) in the 350-wide area, x is about (350 − 42) × 0.32 ≈ 98.6.
		/// </summary>
		private static Label CreateChartLabel(BindingBase textBinding, Rectangle bounds, TextAlignment verticalAlignment, TextAlignment horizontalAlignment, NamedSize fontSize, Color textColor) {
			var label = new Label {
				VerticalTextAlignment = verticalAlignment,
				HorizontalTextAlignment = horizontalAlignment,
				FontSize = Device.GetNamedSize(fontSize, typeof(Label)),
				TextColor = textColor,
				BackgroundColor = Color.Transparent
			};
			label.SetBinding(Label.TextProperty, textBinding);
			AbsoluteLayout.SetLayoutBounds(label, bounds);
			AbsoluteLayout.SetLayoutFlags(label, AbsoluteLayoutFlags.PositionProportional);
			return label;
		}

	}

}
