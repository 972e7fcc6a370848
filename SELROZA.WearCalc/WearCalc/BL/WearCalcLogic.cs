/*
 * Recomputes every result and chart field of the shared LocalState.Instance.CurrentCalculation in
 * place from the inputs already stored there, and returns nothing. ResultHelper supplies each
 * numeric figure and its formatted string through separate calls with the same arguments. The
 * chart middle and minimum values are computed here. They read ResultEstimatedServiceLife,
 * ChartServiceLifetimeMaxvalue, ResultThicknessReduction and
 * ResultEstimatedServiceLifeIncreaseBasic, so those assignments must stay ahead of them. Display
 * strings depend on MeasurementUnitType as it stands at call time.
 */
using SELROZA.WearCalc.Models;
using SELROZA.WearCalc.SharedState;

namespace SELROZA.WearCalc.WearCalc.BL
{
    public static class WearCalcLogic
    {
        public static void UpdateCalculationResults()
        {
            // -1 marks an unselected rock or steel. With any of them unset, the method exits early
            // and every result field keeps the value from the last complete run.
            if (LocalState.Instance.CurrentCalculation.RockType == -1 ||
                LocalState.Instance.CurrentCalculation.ReferenceSteel == -1 ||
                LocalState.Instance.CurrentCalculation.WearSteel == -1)
                return;

            LocalState.Instance.CurrentCalculation.EstimatedServiceLifeStringFormatted =
                ResultHelper.EstimatedServiceLifeStringFormatted(
                    LocalState.Instance.CurrentCalculation.ComparisonMode,
                    LocalState.Instance.CurrentCalculation.TargetServiceLife,
                    LocalState.Instance.CurrentCalculation.CurrentServiceLife,
                    LocalState.Instance.CurrentCalculation.RockType,
                    LocalState.Instance.CurrentCalculation.ReferenceSteel,
                    LocalState.Instance.CurrentCalculation.WearSteel);

            LocalState.Instance.CurrentCalculation.ResultEstimatedServiceLife = ResultHelper.EstimatedServiceLife(
                LocalState.Instance.CurrentCalculation.ComparisonMode,
                LocalState.Instance.CurrentCalculation.TargetServiceLife,
                LocalState.Instance.CurrentCalculation.CurrentServiceLife,
                LocalState.Instance.CurrentCalculation.RockType,
                LocalState.Instance.CurrentCalculation.ReferenceSteel,
                LocalState.Instance.CurrentCalculation.WearSteel);

            // The basic increase depends only on the rock and the two steels, not on comparison
            // mode or entered values. The minimum thickness bar below reuses it.
            LocalState.Instance.CurrentCalculation.ResultEstimatedServiceLifeIncreaseBasic = ResultHelper.ResultEstimatedServiceLifeIncreaseBasic(
                LocalState.Instance.CurrentCalculation.RockType,
                LocalState.Instance.CurrentCalculation.ReferenceSteel,
                LocalState.Instance.CurrentCalculation.WearSteel);

            LocalState.Instance.CurrentCalculation.ResultEstimatedServiceLifeIncreaseBasicStringFormatted = ResultHelper.ResultEstimatedServiceLifeIncreaseBasicStringFormatted(
                LocalState.Instance.CurrentCalculation.RockType,
                LocalState.Instance.CurrentCalculation.ReferenceSteel,
                LocalState.Instance.CurrentCalculation.WearSteel);

            LocalState.Instance.CurrentCalculation.ResultEstimatedServiceLifeIncrease = ResultHelper.ResultEstimatedServiceLifeIncrease(
                LocalState.Instance.CurrentCalculation.ComparisonMode,
                LocalState.Instance.CurrentCalculation.TargetServiceLife,
                LocalState.Instance.CurrentCalculation.CurrentServiceLife,
                LocalState.Instance.CurrentCalculation.CurrentThickness,
                LocalState.Instance.CurrentCalculation.MinimumAllowedThickness,
                LocalState.Instance.CurrentCalculation.RockType,
                LocalState.Instance.CurrentCalculation.ReferenceSteel,
                LocalState.Instance.CurrentCalculation.WearSteel);

            LocalState.Instance.CurrentCalculation.ResultEstimatedServiceLifeIncreaseStringFormatted = ResultHelper.ResultEstimatedServiceLifeIncreaseStringFormatted(
                LocalState.Instance.CurrentCalculation.ComparisonMode,
                LocalState.Instance.CurrentCalculation.TargetServiceLife,
                LocalState.Instance.CurrentCalculation.CurrentServiceLife,
                LocalState.Instance.CurrentCalculation.CurrentThickness,
                LocalState.Instance.CurrentCalculation.MinimumAllowedThickness,
                LocalState.Instance.CurrentCalculation.RockType,
                LocalState.Instance.CurrentCalculation.ReferenceSteel,
                LocalState.Instance.CurrentCalculation.WearSteel);

            LocalState.Instance.CurrentCalculation.ResultThicknessReduction = ResultHelper.ResultThicknessReduction(
                LocalState.Instance.CurrentCalculation.ComparisonMode,
                LocalState.Instance.CurrentCalculation.TargetServiceLife,
                LocalState.Instance.CurrentCalculation.CurrentServiceLife,
                LocalState.Instance.CurrentCalculation.CurrentThickness,
                LocalState.Instance.CurrentCalculation.MinimumAllowedThickness,
                LocalState.Instance.CurrentCalculation.RockType,
                LocalState.Instance.CurrentCalculation.ReferenceSteel,
                LocalState.Instance.CurrentCalculation.WearSteel);

            // The unit goes to ResultHelper as its integer value, not as the enum.
            LocalState.Instance.CurrentCalculation.ResultThicknessReductionStringFormatted =
                ResultHelper.ResultThicknessReductionStringFormatted(
                    LocalState.Instance.CurrentCalculation.ComparisonMode,
                    (int) LocalState.Instance.CurrentCalculation.MeasurementUnitType,
                    LocalState.Instance.CurrentCalculation.TargetServiceLife,
                    LocalState.Instance.CurrentCalculation.CurrentServiceLife,
                    LocalState.Instance.CurrentCalculation.CurrentThickness,
                    LocalState.Instance.CurrentCalculation.MinimumAllowedThickness,
                    LocalState.Instance.CurrentCalculation.RockType,
                    LocalState.Instance.CurrentCalculation.ReferenceSteel,
                    LocalState.Instance.CurrentCalculation.WearSteel);

            LocalState.Instance.CurrentCalculation.ResultReducedWeightPercentage = ResultHelper.ResultReducedWeightPercentage(
                LocalState.Instance.CurrentCalculation.ComparisonMode,
                LocalState.Instance.CurrentCalculation.TargetServiceLife,
                LocalState.Instance.CurrentCalculation.CurrentServiceLife,
                LocalState.Instance.CurrentCalculation.CurrentThickness,
                LocalState.Instance.CurrentCalculation.MinimumAllowedThickness,
                LocalState.Instance.CurrentCalculation.RockType,
                LocalState.Instance.CurrentCalculation.ReferenceSteel,
                LocalState.Instance.CurrentCalculation.WearSteel);

            LocalState.Instance.CurrentCalculation.ResultReducedWeightPercentageStringFormatted =
                ResultHelper.ResultReducedWeightPercentageStringFormatted(
                    LocalState.Instance.CurrentCalculation.ComparisonMode,
                    LocalState.Instance.CurrentCalculation.TargetServiceLife,
                    LocalState.Instance.CurrentCalculation.CurrentServiceLife,
                    LocalState.Instance.CurrentCalculation.CurrentThickness,
                    LocalState.Instance.CurrentCalculation.MinimumAllowedThickness,
                    LocalState.Instance.CurrentCalculation.RockType,
                    LocalState.Instance.CurrentCalculation.ReferenceSteel,
                    LocalState.Instance.CurrentCalculation.WearSteel);

            // The chart's upper bound for service life, derived from the current life and the
            // steel comparison.
            LocalState.Instance.CurrentCalculation.ChartServiceLifetimeMaxvalue = ResultHelper.ChartServiceLifetimeMaxvalue(
                LocalState.Instance.CurrentCalculation.CurrentServiceLife,
                LocalState.Instance.CurrentCalculation.RockType,
                LocalState.Instance.CurrentCalculation.ReferenceSteel,
                LocalState.Instance.CurrentCalculation.WearSteel);

            LocalState.Instance.CurrentCalculation.ChartServiceLifetimeMaxcalueStringFormatted =
                ResultHelper.ChartServiceLifetimeMaxcalueStringFormatted(
                    LocalState.Instance.CurrentCalculation.CurrentServiceLife,
                    LocalState.Instance.CurrentCalculation.RockType,
                    LocalState.Instance.CurrentCalculation.ReferenceSteel,
                    LocalState.Instance.CurrentCalculation.WearSteel);

            // The midpoint between the chart maximum and the estimated life: 150 and 100 give 125.
            LocalState.Instance.CurrentCalculation.ChartServiceLifeMiddleBarValue =
                (LocalState.Instance.CurrentCalculation.ChartServiceLifetimeMaxvalue +
                 LocalState.Instance.CurrentCalculation.ResultEstimatedServiceLife) / 2;

            // Imperial always gets two decimals. Otherwise values of 100 or more show as whole
            // numbers and smaller ones with one decimal: 125 gives "125" and 12.34 gives "12.3".
            // This string also follows the thickness unit setting.
            LocalState.Instance.CurrentCalculation.ChartServiceLifeMiddleBarValueStringFormatted =
                (LocalState.Instance.CurrentCalculation.ChartServiceLifeMiddleBarValue).ToString(
                    LocalState.Instance.CurrentCalculation.MeasurementUnitType == Unit.Imperial
                        ? "0.00"
                        : LocalState.Instance.CurrentCalculation.ChartServiceLifeMiddleBarValue >= 100 ? "0" : "0.0");

            // The same formula as the combined calculation with the target equal to the current
            // life. The life terms cancel to minimum + (thickness - minimum) / (1 + increase).
            // Thickness 30, minimum 10 and increase 0.5 give 10 + 20 / 1.5 ≈ 23.33, shown as
            // "23.3" in metric. A current service life of 0 yields NaN.
            LocalState.Instance.CurrentCalculation.ChartThicknessMinimumBarValue = LocalState.Instance.CurrentCalculation.CurrentServiceLife *
                                                                                   (LocalState.Instance.CurrentCalculation.CurrentThickness - LocalState.Instance.CurrentCalculation.MinimumAllowedThickness) /
                                                                                   (LocalState.Instance.CurrentCalculation.CurrentServiceLife *
                                                                                   (1 + LocalState.Instance.CurrentCalculation.ResultEstimatedServiceLifeIncreaseBasic))
                                                                                   + LocalState.Instance.CurrentCalculation.MinimumAllowedThickness;

            LocalState.Instance.CurrentCalculation.ChartThicknessMinimumBarValueStringFormatted =
                (LocalState.Instance.CurrentCalculation.ChartThicknessMinimumBarValue).ToString(
                        LocalState.Instance.CurrentCalculation.MeasurementUnitType == Unit.Imperial
                            ? "0.00"
                            : LocalState.Instance.CurrentCalculation.ChartThicknessMinimumBarValue >= 100 ? "0" : "0.0");

            // The midpoint between the current thickness and the reduced thickness: 30 and 20 give
            // 25.
            LocalState.Instance.CurrentCalculation.ChartThicknessMiddleBarValue =
                (LocalState.Instance.CurrentCalculation.CurrentThickness +
                 LocalState.Instance.CurrentCalculation.ResultThicknessReduction) / 2;

            LocalState.Instance.CurrentCalculation.ChartThicknessMiddleBarValueStringFormatted =
                (LocalState.Instance.CurrentCalculation.ChartThicknessMiddleBarValue).ToString(
                    LocalState.Instance.CurrentCalculation.MeasurementUnitType == Unit.Imperial
                        ? "0.00"
                        : LocalState.Instance.CurrentCalculation.ChartThicknessMiddleBarValue >= 100 ? "0" : "0.0");
        }
    }
}
