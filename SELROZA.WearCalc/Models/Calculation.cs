/*
 * Plain data holding one calculation: choices as picker indices, the numeric inputs each with an
 * allowed minimum and maximum, the computed results and chart bar values, and a separately stored
 * formatted text for the results and chart values. It has only auto-properties and a constructor
 * that sets defaults, so DeviceStore can write and read lists of it with Json.NET. Nothing here
 * derives the texts from the numbers, so they keep whatever was last set.
 */
namespace SELROZA.WearCalc.Models
{
    /// <summary>
    /// The user's calculation: the selections and inputs, the results and chart values computed
    /// from them, and the name and time stamp it is saved under.
    /// </summary>
    public class Calculation
    {
        /// <summary>
        /// Nothing is chosen yet (-1), and values are metric until the user's unit is applied.
        /// </summary>
        public Calculation()
        {
            // -1 is the value DataZeroOrGreaterConverter turns into false, so triggers fed through
            // it treat these choices as not yet made.
            RockType = -1;
            ReferenceSteel = -1;
            WearSteel = -1;
            MeasurementUnitType = Unit.Metric;
        }

        public string SaveName { get; set; }
        public string SaveTimeStampShort { get; set; }

        public int RockType { get; set; }
        public int ReferenceSteel { get; set; }
        public int WearSteel { get; set; }
        /// <summary>
        /// These two keep the int default 0 rather than -1, which that converter counts as a choice
        /// already made.
        /// </summary>
        public int ComparisonMode { get; set; }
        public int UnitUsedForServiceLife { get; set; }
        public Unit MeasurementUnitType { get; set; }

        public string RockTypeStringFormatted { get; set; }
        public string ReferenceSteelStringFormatted { get; set; }
        public string WearSteelStringFormatted { get; set; }
        public string UnitUsedForServiceLifeStringFormatted { get; set; }

        /// <summary>
        /// Each input carries its own bounds as data, so the limits are saved and restored together
        /// with the value.
        /// </summary>
        public double CurrentServiceLife { get; set; }
        public double CurrentServiceLifeMinimumValue { get; set; }
        public double CurrentServiceLifeMaximumValue { get; set; }
        public double TargetServiceLife { get; set; }
        public double TargetServiceLifeMinimumValue { get; set; }
        public double TargetServiceLifeMaximumValue { get; set; }
        public double CurrentThickness { get; set; }
        public double CurrentThicknessMinimumValue { get; set; }
        public double CurrentThicknessMaximumValue { get; set; }
        public double MinimumAllowedThickness { get; set; }
        public double MinimumAllowedThicknessMinimumValue { get; set; }
        public double MinimumAllowedThicknessMaximumValue { get; set; }

        public string EstimatedServiceLifeStringFormatted { get; set; }
        public double ResultEstimatedServiceLife { get; set; }
        public double ResultEstimatedServiceLifeIncreaseBasic { get; set; }
        public string ResultEstimatedServiceLifeIncreaseBasicStringFormatted { get; set; }
        public double ResultEstimatedServiceLifeIncrease { get; set; }
        public string ResultEstimatedServiceLifeIncreaseStringFormatted { get; set; }
        public double ResultThicknessReduction { get; set; }
        public string ResultThicknessReductionStringFormatted { get; set; }
        public double ResultReducedWeightPercentage { get; set; }
        public string ResultReducedWeightPercentageStringFormatted { get; set; }

        public double ChartServiceLifetimeMaxvalue { get; set; }
        /// <summary>
        /// Property names are the JSON keys DeviceStore saves, so renaming any of them, this one
        /// included, loses that value when earlier saved calculations are loaded.
        /// </summary>
        public string ChartServiceLifetimeMaxcalueStringFormatted { get; set; }
        public double ChartServiceLifeMiddleBarValue { get; set; }
        public string ChartServiceLifeMiddleBarValueStringFormatted { get; set; }
        public double ChartThicknessMinimumBarValue { get; set; }
        public string ChartThicknessMinimumBarValueStringFormatted { get; set; }
        public double ChartThicknessMiddleBarValue { get; set; }
        public string ChartThicknessMiddleBarValueStringFormatted { get; set; }
    }
}
