/*
 * Holds the starting value and allowed range for each input of each comparison mode. Service-life
 * inputs are split by hours, days, months and years, and thickness inputs by millimetres and
 * inches.
 */
namespace SELROZA.WearCalc.WearCalc.Data
{
    public class WearCalcDefaultValues
    {
        /// <summary>
        /// Each name joins the comparison mode and the input field with an underscore.
        /// </summary>
        public WearCalcDefaultServiceLife ComparisonModeServiceLife_CurrentServiceLife { get; set; }

        public WearCalcDefaultThickness ComparisonModeThickness_CurrentThickness { get; set; }

        public WearCalcDefaultServiceLife ComparisonModeAdvanced_CurrentServiceLife { get; set; }

        public WearCalcDefaultServiceLife ComparisonModeAdvanced_TargetServiceLife { get; set; }

        public WearCalcDefaultThickness ComparisonModeAdvanced_CurrentThickness { get; set; }

        public WearCalcDefaultThickness ComparisonModeAdvanced_MinimumAllowedThickness { get; set; }
    }

    public class WearCalcDefaultServiceLife
    {
        public DefaultValues Hours { get; set; }

        public DefaultValues Days { get; set; }

        public DefaultValues Months { get; set; }

        public DefaultValues Years { get; set; }
    }

    public class WearCalcDefaultThickness
    {
        public DefaultValues Millimeters { get; set; }

        public DefaultValues Inches { get; set; }
    }

    /// <summary>
    /// One bounded input: the value it starts at and the lowest and highest values allowed.
    /// </summary>
    public class DefaultValues
    {
        public double defaultValue { get; set; }
        public double minValue { get; set; }
        public double maxValue { get; set; }
    }
}
