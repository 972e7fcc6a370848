using SELROZA.WearCalc.Messengers;
using SELROZA.WearCalc.Models;
using SELROZA.WearCalc.SharedState;
using SELROZA.WearCalc.Translations;
using SELROZA.WearCalc.WearCalc.BL;
using SELROZA.WearCalc.WearCalc.Data;

namespace SELROZA.WearCalc.ViewModels
{
    /// <summary>
    /// The results view model (resource AppResultsVM): the results of the current calculation as
    /// the results page shows them, with the sections of its comparison mode.
    /// </summary>
    public class AppResultsViewModel : BaseViewModel
    {
        /// <summary>
        /// Every property reads the shared calculation when it is read. The page is refreshed by
        /// raising a change for all properties when a result is updated or the results view is
        /// shown.
        /// </summary>
        public AppResultsViewModel()
        {
            CalculationMessenger.Subscribe(this, CalculationMessenger.CalcMessages.CALCULATION_RESULT_UPDATED, OnAllPropertiesChanged);
            CalculationMessenger.Subscribe<int>(this, CalculationMessenger.CalcMessages.CALCULATION_VIEW_CHANGED, view =>
            {
                if (view == (int)CalculationMessenger.CalcViews.APPRESULTS)
                {
                    OnAllPropertiesChanged();
                }
            });
        }

        /// <summary>
        /// Nothing is copied, so each get reflects the calculation as it is at that moment.
        /// </summary>
        private static Models.Calculation CurrentCalculation => LocalState.Instance.CurrentCalculation;

        private static bool IsMode(WearCalcComparisonType mode) => CurrentCalculation.ComparisonMode == (int)mode;

        #region Headers

        public string AppResultsLblTopHeaderOreSelection => DropDownListValues.RockTypeEnumIndexToString(CurrentCalculation.RockType);

        public string AppResultsLblTopHeaderUpgradingFrom => TranslatorWearCalc.Instance.Translate("AppResultsLblTopHeaderUpgradingFrom") + " " + DropDownListValues.ReferenceSteelEnumIndexToString(CurrentCalculation.ReferenceSteel);

        public string AppResultsLblTopHeaderUpgradingTo => TranslatorWearCalc.Instance.Translate("AppResultsLblTopHeaderUpgradingTo") + " " + DropDownListValues.WearSteelEnumIndexToString(CurrentCalculation.WearSteel);

        #endregion

        #region Sections

        /// <summary>
        /// Thickness mode hides the service life section, and ServiceLife mode hides the thickness
        /// section. Any other mode shows both. The combined graph shows only in combined mode.
        /// </summary>
        public bool AppResultsStackLayoutServiceLifeResults_Visible => !IsMode(WearCalcComparisonType.Thickness);

        public bool AppResultsStackLayoutThicknessResults_Visible => !IsMode(WearCalcComparisonType.ServiceLife);

        public bool AppResultsStackLayoutCombinedResultsGraph_Visible => IsMode(WearCalcComparisonType.CombinedServiceLifeAndThickness);

        /// <summary>
        /// The step 1 view model shows its notice under the same rule.
        /// </summary>
        public bool AppResultsLblNoticeDuroxite100_Visible => CurrentCalculation.WearSteel == (int)WearCalcSteelType.Duroxite_100;

        #endregion

        #region Results

        public string ServiceLifeUnitText => DropDownListValues.ServiceLifeUnitsEnumIndexToString(CurrentCalculation.UnitUsedForServiceLife);

        /// <summary>
        /// The unit's enum value is used as the list index for its text.
        /// </summary>
        public string MeasurementUnitText => DropDownListValues.MeasurementUnitsEnumIndexToString((int)CurrentCalculation.MeasurementUnitType);

        public string ResultEstimatedServiceLife => CurrentCalculation.EstimatedServiceLifeStringFormatted;

        public string ResultEstimatedServiceLifeIncrease => CurrentCalculation.ResultEstimatedServiceLifeIncreaseStringFormatted;

        /// <summary>
        /// Only a negative increase selects the decrease label. Zero counts as an increase.
        /// </summary>
        public string AppResultsLblServiceLifeIncrease => TranslatorWearCalc.Instance.Translate(CurrentCalculation.ResultEstimatedServiceLifeIncrease < 0 ? "AppResultsLblServiceLifeDecrease" : "AppResultsLblServiceLifeIncrease");

        public string ResultThicknessReduction => CurrentCalculation.ResultThicknessReductionStringFormatted;

        public string ResultReducedWeightPercentage => CurrentCalculation.ResultReducedWeightPercentageStringFormatted;

        /// <summary>
        /// A thinner plate gives a negative weight change.
        /// </summary>
        public string AppResultsLblReducedWeight => TranslatorWearCalc.Instance.Translate(CurrentCalculation.ResultReducedWeightPercentage > 0 ? "AppResultsLblIncreasedWeight" : "AppResultsLblReducedWeight");

        #endregion

        #region Chart

        // The entered values are formatted as in the shared results (ResultHelper.ResultToDTO).

        public string ChartCurrentThickness => CurrentCalculation.MeasurementUnitType == Unit.Metric
            ? CurrentCalculation.CurrentThickness.ToString(CurrentCalculation.CurrentThickness >= 100 ? "0" : "0.0")
            : CurrentCalculation.CurrentThickness.ToString("0.00");

        public string ChartThicknessMinimumValue => CurrentCalculation.ChartThicknessMinimumBarValueStringFormatted;

        public string ChartThicknessMiddleValue => CurrentCalculation.ChartThicknessMiddleBarValueStringFormatted;

        /// <summary>
        /// Below 100 one decimal is shown, from 100 on none: 99.94 shows as "99.9", and 123.4 as
        /// "123". Metric thickness follows the same rule.
        /// </summary>
        public string ChartCurrentServiceLife => CurrentCalculation.CurrentServiceLife.ToString(CurrentCalculation.CurrentServiceLife >= 100 ? "0" : "0.0");

        public string ChartEstimatedServiceLifeMiddleValue => CurrentCalculation.ChartServiceLifeMiddleBarValueStringFormatted;

        public string ChartServiceLifetimeMaxvalue => CurrentCalculation.ChartServiceLifetimeMaxcalueStringFormatted;

        #endregion
    }
}
