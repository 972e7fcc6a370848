/*
 * Supplies the values that the user-input pages prefill. Each method picks one entry from the
 * preset tables in WearCalcData.Instance.DefaultValues. The dropdown indices arrive as plain ints
 * and are cast to the comparison, time-unit or measurement-unit enums. The comparison mode chooses
 * which table is read, and the unit chooses the Hours, Days, Months, Years, Millimeters or Inches
 * entry within it. No calculation takes place, so the methods can be called in any order.
 */
using SELROZA.WearCalc.WearCalc.Data;

namespace SELROZA.WearCalc.WearCalc.BL
{
    // NOTE! This value file handles when the pages for input by user
    // need to display default values.
    // The results are NOT calculated here.

    public static class DefaultValueHelper
    {
        /// <summary>
        /// Only ServiceLife uses its own service life defaults. Every other comparison
        /// mode falls back to the Advanced defaults.
        /// </summary>
        public static DefaultValues DefaultValueForCurrentServiceLife(int comparisonTypeIndex, int timeUnitIndex)
        {
            // In C# a cast from int to an enum never fails, even for a value with no named member.
            // An out-of-range timeUnitIndex therefore reaches the switch and is handled by the
            // default label.
            var timeUnitType = (WearCalcTimeUnitType)timeUnitIndex;

            if (comparisonTypeIndex != (int)WearCalcComparisonType.ServiceLife)
            {
                switch (timeUnitType)
                {
                    case WearCalcTimeUnitType.Hours:
                        {
                            return WearCalcData.Instance.DefaultValues.ComparisonModeAdvanced_CurrentServiceLife.Hours;
                        }
                    case WearCalcTimeUnitType.Days:
                        {
                            return WearCalcData.Instance.DefaultValues.ComparisonModeAdvanced_CurrentServiceLife.Days;
                        }
                    case WearCalcTimeUnitType.Months:
                        {
                            return WearCalcData.Instance.DefaultValues.ComparisonModeAdvanced_CurrentServiceLife.Months;
                        }
                    case WearCalcTimeUnitType.Years:
                    // Default shares the Years branch, so an undefined unit index such as 99
                    // returns the Years preset rather than throwing. The same fallback pattern is
                    // used by every switch in this class.
                    default:
                        {
                            return WearCalcData.Instance.DefaultValues.ComparisonModeAdvanced_CurrentServiceLife.Years;
                        }
                }
            }
            else
            {
                // Default values for Comparison using Service lifetime
                switch (timeUnitType)
                {
                    // This branch is taken only when comparisonTypeIndex equals ServiceLife
                    // exactly. The unit mapping mirrors the Advanced branch above, with Years
                    // again catching unknown units.
                    case WearCalcTimeUnitType.Hours:
                        {
                            return WearCalcData.Instance.DefaultValues.ComparisonModeServiceLife_CurrentServiceLife.Hours;
                        }
                    case WearCalcTimeUnitType.Days:
                        {
                            return WearCalcData.Instance.DefaultValues.ComparisonModeServiceLife_CurrentServiceLife.Days;
                        }
                    case WearCalcTimeUnitType.Months:
                        {
                            return WearCalcData.Instance.DefaultValues.ComparisonModeServiceLife_CurrentServiceLife.Months;
                        }
                    case WearCalcTimeUnitType.Years:
                    default:
                        {
                            return WearCalcData.Instance.DefaultValues.ComparisonModeServiceLife_CurrentServiceLife.Years;
                        }
                }
            }
        }

        /// <summary>
        /// The same Advanced target-service-life table serves every comparison mode. The time unit
        /// alone picks the Hours, Days, Months or Years entry, with Years as the fallback.
        /// </summary>
        public static DefaultValues DefaultValueForTargetServiceLife(int comparisonTypeIndex, int timeUnitIndex)
        {
            var timeUnitType = (WearCalcTimeUnitType)timeUnitIndex;

            switch (timeUnitType)
            {
                case WearCalcTimeUnitType.Hours:
                    {
                        return WearCalcData.Instance.DefaultValues.ComparisonModeAdvanced_TargetServiceLife.Hours;
                    }
                case WearCalcTimeUnitType.Days:
                    {
                        return WearCalcData.Instance.DefaultValues.ComparisonModeAdvanced_TargetServiceLife.Days;
                    }
                case WearCalcTimeUnitType.Months:
                    {
                        return WearCalcData.Instance.DefaultValues.ComparisonModeAdvanced_TargetServiceLife.Months;
                    }
                case WearCalcTimeUnitType.Years:
                default:
                    {
                        return WearCalcData.Instance.DefaultValues.ComparisonModeAdvanced_TargetServiceLife.Years;
                    }
            }
        }

        /// <summary>
        /// Thickness has its own thickness defaults. Every other mode, including unknown
        /// indices, uses the Advanced defaults.
        /// </summary>
        public static DefaultValues DefaultValueForCurrentThickness(int comparisonTypeIndex, int metricUnitTypeIndex)
        {
            var metricUnitType = (WearCalcMetricUnitType)metricUnitTypeIndex;

            // The outer switch chooses the table by comparison mode, and the inner switch chooses
            // the unit. Every inner branch returns, so no break is needed and control never falls
            // through to the next outer case.
            switch (comparisonTypeIndex)
            {
                case (int)WearCalcComparisonType.Thickness:
                    {
                        switch (metricUnitType)
                        {
                            // Metric maps to the Millimeters entry, while Imperial and any
                            // undefined unit index map to Inches. The Advanced branch below
                            // applies the same rule.
                            case WearCalcMetricUnitType.Metric:
                                {
                                    return WearCalcData.Instance.DefaultValues.ComparisonModeThickness_CurrentThickness.Millimeters;
                                }
                            case WearCalcMetricUnitType.Imperial:
                            default:
                                {
                                    return WearCalcData.Instance.DefaultValues.ComparisonModeThickness_CurrentThickness.Inches;
                                }
                        }
                    }
                case (int)WearCalcComparisonType.CombinedServiceLifeAndThickness:
                default:
                    {
                        switch (metricUnitType)
                        {
                            case WearCalcMetricUnitType.Metric:
                                {
                                    return WearCalcData.Instance.DefaultValues.ComparisonModeAdvanced_CurrentThickness.Millimeters;
                                }
                            case WearCalcMetricUnitType.Imperial:
                            default:
                                {
                                    return WearCalcData.Instance.DefaultValues.ComparisonModeAdvanced_CurrentThickness.Inches;
                                }
                        }
                    }
            }
        }

        /// <summary>
        /// The target-thickness field is prefilled from the Advanced minimum-allowed-thickness
        /// table. Metric gives its Millimeters entry, and Imperial or any other value gives Inches.
        /// </summary>
        public static DefaultValues DefaultValueForTargetThickness(int comparisonTypeIndex, int metricUnitTypeIndex)
        {
            var metricUnitType = (WearCalcMetricUnitType)metricUnitTypeIndex;

            switch (metricUnitType)
            {
                case WearCalcMetricUnitType.Metric:
                    {
                        return WearCalcData.Instance.DefaultValues.ComparisonModeAdvanced_MinimumAllowedThickness.Millimeters;
                    }
                case WearCalcMetricUnitType.Imperial:
                default:
                    {
                        return WearCalcData.Instance.DefaultValues.ComparisonModeAdvanced_MinimumAllowedThickness.Inches;
                    }
            }
        }
    }
}
