/*
 * Turns the user's dropdown indices and entered numbers into the calculator's results and their
 * display strings. The calculation methods cast the indices to the rock, steel and comparison
 * enums, then ask Calculation.Instance.GetServiceLife for the base comparison of wear steel
 * against reference steel. Depending on the comparison mode, that base result is then fed to
 * GetAdvancedServiceLife, GetAdvancedThickness or GetAdvancedCombinedCalcResult. Every numeric
 * method has a StringFormatted twin that applies the display rules: no decimals from 100 up, one
 * decimal below 100, and two for inch thicknesses. ResultToDTO copies a saved calculation's
 * formatted values into a WearCalcResultsDTO.
 */
using SELROZA.WearCalc.Dependency;
using SELROZA.WearCalc.Translations;
using SELROZA.WearCalc.WearCalc.Data;
using SELROZA.WearCalc.WearCalc.DTO;
using System;
using Xamarin.Forms;

namespace SELROZA.WearCalc.WearCalc.BL
{
    // NOTE! This file is called when the values entered by
    // the user need to be converted into results.

    public static class ResultHelper
    {
        /// <summary>
        /// In CombinedServiceLifeAndThickness mode, the estimate is the user's target life returned
        /// unchanged. Every other mode, including an undefined index, scales currentServiceLife
        /// through GetAdvancedServiceLife and returns its CompareServiceTime.
        /// </summary>
        public static double EstimatedServiceLife(int comparisonTypeIndex,
            double targetServiceLife, double currentServiceLife,
            int rockTypeIndex, int referenceSteelIndex, int wearSteelIndex)
        {
            var comparisonType = (WearCalcComparisonType)comparisonTypeIndex;
            var rockType = (WearCalcRockType)rockTypeIndex;
            var referenceType = (WearCalcSteelType)referenceSteelIndex;
            var wearSteelType = (WearCalcSteelType)wearSteelIndex;

            // The combined-mode check comes first because that branch needs no calculation call at
            // all.
            if (comparisonType == WearCalcComparisonType.CombinedServiceLifeAndThickness)
            {
                return targetServiceLife;
            }
            else
            {
                var serviceLifeCalcResult = Calculation.Instance
                                                        .GetServiceLife(rockType, referenceType, wearSteelType);

                // GetServiceLife must run first, because its result is the input that
                // GetAdvancedServiceLife combines with currentServiceLife.
                var advancedServiceLifeCalcResult = Calculation.Instance
                                                               .GetAdvancedServiceLife(serviceLifeCalcResult, currentServiceLife);

                return advancedServiceLifeCalcResult.CompareServiceTime;
            }
        }

        /// <summary>
        /// Branches exactly as EstimatedServiceLife does, then formats the value: 100 and above
        /// shows no decimals, below 100 one decimal. For example, 250.4 gives "250" and 12.34 gives
        /// "12.3". ToString is called without a format provider, so the decimal separator follows
        /// the current culture.
        /// </summary>
        public static string EstimatedServiceLifeStringFormatted(int comparisonTypeIndex,
            double targetServiceLife, double currentServiceLife,
            int rockTypeIndex, int referenceSteelIndex, int wearSteelIndex)
        {
            var comparisonType = (WearCalcComparisonType)comparisonTypeIndex;
            var rockType = (WearCalcRockType)rockTypeIndex;
            var referenceType = (WearCalcSteelType)referenceSteelIndex;
            var wearSteelType = (WearCalcSteelType)wearSteelIndex;

            if (comparisonType == WearCalcComparisonType.CombinedServiceLifeAndThickness)
            {
                if (targetServiceLife >= 100)
                {
                    return targetServiceLife.ToString("0");
                }
                else
                {
                    return targetServiceLife.ToString("0.0");
                }
            }
            else
            {
                var serviceLifeCalcResult = Calculation.Instance
                                                        .GetServiceLife(rockType, referenceType, wearSteelType);

                var advancedServiceLifeCalcResult = Calculation.Instance
                                                               .GetAdvancedServiceLife(serviceLifeCalcResult, currentServiceLife);

                if (advancedServiceLifeCalcResult.CompareServiceTime >= 100)
                {
                    return advancedServiceLifeCalcResult.CompareServiceTime.ToString("0");
                }
                else
                {
                    return advancedServiceLifeCalcResult.CompareServiceTime.ToString("0.0");
                }
            }
        }

        /// <summary>
        /// Returns the raw Result of GetServiceLife for the three selections only. No comparison
        /// mode or entered life takes part. The same Result is the factor that
        /// ChartServiceLifetimeMaxvalue adds to 1 to scale the current life.
        /// </summary>
        public static double ResultEstimatedServiceLifeIncreaseBasic(int rockTypeIndex, int referenceSteelIndex, int wearSteelIndex)
        {
            var rockType = (WearCalcRockType)rockTypeIndex;
            var referenceType = (WearCalcSteelType)referenceSteelIndex;
            var wearSteelType = (WearCalcSteelType)wearSteelIndex;

            var serviceLifeCalcResult = Calculation.Instance
                                                    .GetServiceLife(rockType, referenceType, wearSteelType);

            // The calculation of the estimated life has been done, simply return the result.

            // comparisonTypeIndex is (intetionally) not needed nor used.

            return serviceLifeCalcResult.Result;
        }

        public static string ResultEstimatedServiceLifeIncreaseBasicStringFormatted(int rockTypeIndex, int referenceSteelIndex, int wearSteelIndex)
        {
            var rockType = (WearCalcRockType)rockTypeIndex;
            var referenceType = (WearCalcSteelType)referenceSteelIndex;
            var wearSteelType = (WearCalcSteelType)wearSteelIndex;

            var serviceLifeCalcResult = Calculation.Instance
                                                   .GetServiceLife(rockType, referenceType, wearSteelType);

            // The calculation of the estimated life has been done, simply return the result.

            // comparisonTypeIndex is (intetionally) not needed nor used.

            string signString = "";
            string increaseTypeString;
            string value;

            // Above 1, the result is shown as a multiple: 1 + Result, rounded to one decimal,
            // followed by the translated postfix. For example, Result 1.46 gives "2.5". A Result
            // of exactly 1 or less switches to the percentage form below.
            if (serviceLifeCalcResult.Result > 1)
            {
                value = (Math.Round((serviceLifeCalcResult.Result + 1), 1)).ToString("0.0");
                increaseTypeString = TranslatorWearCalc.Instance.Translate("ResultEstimatedServiceLifeIncreaseTimesPostsign");
            }
            else
            {
                increaseTypeString = " %";
                // Only a zero or positive percentage gets the explicit "+ " prefix. A negative
                // value already carries its minus sign from ToString, so -12.34 gives "-12.3 %"
                // and 45 gives "+ 45.0 %".
                if (serviceLifeCalcResult.ResultPercentage >= 0)
                {
                    signString = "+ ";
                }
                value = serviceLifeCalcResult.ResultPercentage.ToString("0.0");
            }

            return signString + value + increaseTypeString;
        }

        /// <summary>
        /// GetAdvancedCombinedCalcResult is computed before the mode is checked, but only the
        /// CombinedServiceLifeAndThickness branch reads its Life. Thickness, ServiceLife and
        /// undefined modes return the same base Result as ResultEstimatedServiceLifeIncreaseBasic.
        /// </summary>
        public static double ResultEstimatedServiceLifeIncrease(int comparisonTypeIndex,
            double targetServiceLife, double currentServiceLife,
            double currentThickness, double minimumAllowedThickness,
            int rockTypeIndex, int referenceSteelIndex, int wearSteelIndex)
        {
            var rockType = (WearCalcRockType)rockTypeIndex;
            var referenceType = (WearCalcSteelType)referenceSteelIndex;
            var wearSteelType = (WearCalcSteelType)wearSteelIndex;

            var serviceLifeCalcResult = Calculation.Instance
                                                   .GetServiceLife(rockType, referenceType, wearSteelType);

            var advancedCalculationCombinedResult = Calculation.Instance
                                                              .GetAdvancedCombinedCalcResult(serviceLifeCalcResult, currentServiceLife,
                                                                                             targetServiceLife, currentThickness,
                                                                                             minimumAllowedThickness);

            switch ((WearCalcComparisonType)comparisonTypeIndex)
            {
                case WearCalcComparisonType.CombinedServiceLifeAndThickness:
                    {
                        return advancedCalculationCombinedResult.Life;
                    }
                case WearCalcComparisonType.Thickness:
                default:
                    {
                        // The calculation of the estimated life has been done, simply return the result.

                        return serviceLifeCalcResult.Result;
                    }
            }
        }

        /// <summary>
        /// Chooses its value the same way as ResultEstimatedServiceLifeIncrease and formats it like
        /// the basic variant: a multiple above 1, otherwise a signed percentage. Combined mode
        /// reads Life and LifePercentage; every other mode reads Result and ResultPercentage.
        /// </summary>
        public static string ResultEstimatedServiceLifeIncreaseStringFormatted(int comparisonTypeIndex,
            double targetServiceLife, double currentServiceLife,
            double currentThickness, double minimumAllowedThickness,
            int rockTypeIndex, int referenceSteelIndex, int wearSteelIndex)
        {
            var rockType = (WearCalcRockType)rockTypeIndex;
            var referenceType = (WearCalcSteelType)referenceSteelIndex;
            var wearSteelType = (WearCalcSteelType)wearSteelIndex;

            var serviceLifeCalcResult = Calculation.Instance
                                                   .GetServiceLife(rockType, referenceType, wearSteelType);

            var advancedCalculationCombinedResult = Calculation.Instance
                                                              .GetAdvancedCombinedCalcResult(serviceLifeCalcResult, currentServiceLife,
                                                                                             targetServiceLife, currentThickness,
                                                                                             minimumAllowedThickness);

            // signString stays empty unless a non-negative percentage is shown. Both value and
            // increaseTypeString are assigned on every path through the switch, which the compiler
            // requires before the final concatenation.
            string signString = "";
            string increaseTypeString;
            string value;

            switch ((WearCalcComparisonType)comparisonTypeIndex)
            {
                case WearCalcComparisonType.CombinedServiceLifeAndThickness:
                    {
                        if (advancedCalculationCombinedResult.Life > 1)
                        {
                            // For example, Life 3.04 shows "4.0" plus the postfix, while Life 0.8
                            // goes to the percentage branch.
                            value = (Math.Round((advancedCalculationCombinedResult.Life + 1), 1)).ToString("0.0");
                            increaseTypeString = TranslatorWearCalc.Instance.Translate("ResultEstimatedServiceLifeIncreaseTimesPostsign");
                        }
                        else
                        {
                            increaseTypeString = " %";
                            if (advancedCalculationCombinedResult.LifePercentage >= 0)
                            {
                                signString = "+ ";
                            }
                            value = advancedCalculationCombinedResult.LifePercentage.ToString("0.0");
                        }

                        break;
                    }
                case WearCalcComparisonType.Thickness:
                default:
                    {
                        // The calculation of the estimated life has been done, simply return the result.

                        if (serviceLifeCalcResult.Result > 1)
                        {
                            value = (Math.Round((serviceLifeCalcResult.Result + 1), 1)).ToString("0.0");
                            increaseTypeString = TranslatorWearCalc.Instance.Translate("ResultEstimatedServiceLifeIncreaseTimesPostsign");
                        }
                        else
                        {
                            increaseTypeString = " %";
                            if (serviceLifeCalcResult.ResultPercentage >= 0)
                            {
                                signString = "+ ";
                            }
                            value = serviceLifeCalcResult.ResultPercentage.ToString("0.0");
                        }

                        break;
                    }
            }

            return signString + value + increaseTypeString;
        }

        /// <summary>
        /// Combined mode returns EstimatedMinimumThickness, which also depends on both service
        /// lives and the minimum allowed thickness. Every other mode calls GetAdvancedThickness
        /// with only the base result and currentThickness, so the two lives and
        /// minimumAllowedThickness have no effect there.
        /// </summary>
        public static double ResultThicknessReduction(int comparisonTypeIndex,
            double targetServiceLife, double currentServiceLife,
            double currentThickness, double minimumAllowedThickness,
            int rockTypeIndex, int referenceSteelIndex, int wearSteelIndex)
        {
            var rockType = (WearCalcRockType)rockTypeIndex;
            var referenceType = (WearCalcSteelType)referenceSteelIndex;
            var wearSteelType = (WearCalcSteelType)wearSteelIndex;

            var serviceLifeCalcResult = Calculation.Instance
                                                   .GetServiceLife(rockType, referenceType, wearSteelType);
            switch ((WearCalcComparisonType)comparisonTypeIndex)
            {
                case WearCalcComparisonType.CombinedServiceLifeAndThickness:
                    {
                        var advCalcResult = Calculation.Instance
                                                       .GetAdvancedCombinedCalcResult(serviceLifeCalcResult,
                                                                                      currentServiceLife, targetServiceLife,
                                                                                      currentThickness, minimumAllowedThickness);

                        return advCalcResult.EstimatedMinimumThickness;
                    }
                case WearCalcComparisonType.Thickness:
                default:
                    {
                        var thicknessCalcResult = Calculation.Instance
                                                             .GetAdvancedThickness(serviceLifeCalcResult,
                                                                                   currentThickness);

                        return thicknessCalcResult.CorrespondingThickness;
                    }
            }
        }

        /// <summary>
        /// Picks the same number as ResultThicknessReduction; measurementUnitIndex only changes the
        /// display. Metric follows the 100 threshold, so 8.46 gives "8.5" and 120.4 gives "120".
        /// Imperial and any undefined unit always get two decimals, so 0.3149 gives "0.31".
        /// </summary>
        public static string ResultThicknessReductionStringFormatted(int comparisonTypeIndex,
            int measurementUnitIndex, double targetServiceLife, double currentServiceLife,
            double currentThickness, double minimumAllowedThickness,
            int rockTypeIndex, int referenceSteelIndex, int wearSteelIndex)
        {
            var rockType = (WearCalcRockType)rockTypeIndex;
            var referenceType = (WearCalcSteelType)referenceSteelIndex;
            var wearSteelType = (WearCalcSteelType)wearSteelIndex;

            var serviceLifeCalcResult = Calculation.Instance
                                                   .GetServiceLife(rockType, referenceType, wearSteelType);
            switch ((WearCalcComparisonType)comparisonTypeIndex)
            {
                case WearCalcComparisonType.CombinedServiceLifeAndThickness:
                    {
                        var advCalcResult = Calculation.Instance
                                                       .GetAdvancedCombinedCalcResult(serviceLifeCalcResult,
                                                                                      currentServiceLife, targetServiceLife,
                                                                                      currentThickness, minimumAllowedThickness);

                        switch ((WearCalcMetricUnitType)measurementUnitIndex)
                        {
                            case WearCalcMetricUnitType.Metric:
                                {
                                    if (advCalcResult.EstimatedMinimumThickness >= 100)
                                    {
                                        return advCalcResult.EstimatedMinimumThickness.ToString("0");
                                    }
                                    else
                                    {
                                        return advCalcResult.EstimatedMinimumThickness.ToString("0.0");
                                    }
                                }
                            case WearCalcMetricUnitType.Imperial:
                            default:
                                {
                                    return advCalcResult.EstimatedMinimumThickness.ToString("0.00");
                                }
                        }
                    }
                case WearCalcComparisonType.Thickness:
                default:
                    {
                        var thicknessCalcResult = Calculation.Instance
                                                             .GetAdvancedThickness(serviceLifeCalcResult,
                                                                                   currentThickness);

                        switch ((WearCalcMetricUnitType)measurementUnitIndex)
                        {
                            case WearCalcMetricUnitType.Metric:
                                {
                                    if (thicknessCalcResult.CorrespondingThickness >= 100)
                                    {
                                        return thicknessCalcResult.CorrespondingThickness.ToString("0");
                                    }
                                    else
                                    {
                                        return thicknessCalcResult.CorrespondingThickness.ToString("0.0");
                                    }
                                }
                            case WearCalcMetricUnitType.Imperial:
                            default:
                                {
                                    return thicknessCalcResult.CorrespondingThickness.ToString("0.00");
                                }
                        }
                    }
            }
        }

        /// <summary>
        /// Each mode reads WeightPercentage from the same calculation call that
        /// ResultThicknessReduction uses, so the thickness and weight figures for one set of inputs
        /// follow one path.
        /// </summary>
        public static double ResultReducedWeightPercentage(int comparisonTypeIndex,
            double targetServiceLife, double currentServiceLife,
            double currentThickness, double minimumAllowedThickness,
            int rockTypeIndex, int referenceSteelIndex, int wearSteelIndex)
        {
            var rockType = (WearCalcRockType)rockTypeIndex;
            var referenceType = (WearCalcSteelType)referenceSteelIndex;
            var wearSteelType = (WearCalcSteelType)wearSteelIndex;

            var serviceLifeCalcResult = Calculation.Instance
                                                   .GetServiceLife(rockType, referenceType, wearSteelType);
            switch ((WearCalcComparisonType)comparisonTypeIndex)
            {
                case WearCalcComparisonType.CombinedServiceLifeAndThickness:
                    {
                        var advCalcResult = Calculation.Instance
                                                       .GetAdvancedCombinedCalcResult(serviceLifeCalcResult,
                                                                                      currentServiceLife, targetServiceLife,
                                                                                      currentThickness, minimumAllowedThickness);

                        return advCalcResult.WeightPercentage;
                    }
                case WearCalcComparisonType.Thickness:
                default:
                    {
                        var thicknessCalcResult = Calculation.Instance
                                                             .GetAdvancedThickness(serviceLifeCalcResult,
                                                                                   currentThickness);

                        return thicknessCalcResult.WeightPercentage;
                    }
            }
        }

        /// <summary>
        /// Always one decimal followed by " %", with no sign prefix, unlike the increase strings.
        /// For example, 23.456 gives "23.5 %".
        /// </summary>
        public static string ResultReducedWeightPercentageStringFormatted(int comparisonTypeIndex,
            double targetServiceLife, double currentServiceLife,
            double currentThickness, double minimumAllowedThickness,
            int rockTypeIndex, int referenceSteelIndex, int wearSteelIndex)
        {
            var rockType = (WearCalcRockType)rockTypeIndex;
            var referenceType = (WearCalcSteelType)referenceSteelIndex;
            var wearSteelType = (WearCalcSteelType)wearSteelIndex;

            var serviceLifeCalcResult = Calculation.Instance
                                                   .GetServiceLife(rockType, referenceType, wearSteelType);
            switch ((WearCalcComparisonType)comparisonTypeIndex)
            {
                case WearCalcComparisonType.CombinedServiceLifeAndThickness:
                    {
                        var advCalcResult = Calculation.Instance
                                                       .GetAdvancedCombinedCalcResult(serviceLifeCalcResult,
                                                                                      currentServiceLife, targetServiceLife,
                                                                                      currentThickness, minimumAllowedThickness);

                        return advCalcResult.WeightPercentage.ToString("0.0") + " %";
                    }
                case WearCalcComparisonType.Thickness:
                default:
                    {
                        var thicknessCalcResult = Calculation.Instance
                                                             .GetAdvancedThickness(serviceLifeCalcResult,
                                                                                   currentThickness);

                        return thicknessCalcResult.WeightPercentage.ToString("0.0") + " %";
                    }
            }
        }

        /// <summary>
        /// The chart's upper end is the current life scaled by 1 + Result. For example,
        /// currentServiceLife 10 with Result 0.5 gives 15. A Result of 0 returns the current life
        /// unchanged, and a negative Result gives a value below it.
        /// </summary>
        public static double ChartServiceLifetimeMaxvalue(double currentServiceLife, int rockTypeIndex, int referenceSteelIndex, int wearSteelIndex)
        {
            var rockType = (WearCalcRockType)rockTypeIndex;
            var referenceType = (WearCalcSteelType)referenceSteelIndex;
            var wearSteelType = (WearCalcSteelType)wearSteelIndex;

            var serviceLifeCalcResult = Calculation.Instance
                                                   .GetServiceLife(rockType, referenceType, wearSteelType);

            return currentServiceLife * (1 + serviceLifeCalcResult.Result);
        }

        /// <summary>
        /// Calls ChartServiceLifetimeMaxvalue instead of repeating the calculation, so the number
        /// and its text cannot drift apart.
        /// </summary>
        public static string ChartServiceLifetimeMaxcalueStringFormatted(double currentServiceLife, int rockTypeIndex, int referenceSteelIndex, int wearSteelIndex)
        {
            var serviceLifeMaxValue = ChartServiceLifetimeMaxvalue(currentServiceLife, rockTypeIndex, referenceSteelIndex, wearSteelIndex);

            if (serviceLifeMaxValue >= 100)
            {
                // Formatting with "0" rounds once, so 150.46 becomes "150".
                return serviceLifeMaxValue.ToString("0");
            }
            else
            {
                // Math.Round without a MidpointRounding argument rounds halves to even before
                // formatting. So 12.25 becomes "12.2" and 12.75 becomes "12.8".
                return Math.Round(serviceLifeMaxValue, 1).ToString("0.0");
            }
        }

        /// <summary>
        /// Builds the shareable result record from a saved Models.Calculation. Most fields copy
        /// that object's StringFormatted properties; only the entered lives and thicknesses are
        /// formatted here, using the same rules as the helpers above. shareToEmail and userId are
        /// stored as given.
        /// </summary>
        public static WearCalcResultsDTO ResultToDTO(SELROZA.WearCalc.Models.Calculation calc, string shareToEmail, Guid userId)
        {
            var comparisonType = (WearCalcComparisonType)calc.ComparisonMode;
            // Metric thicknesses get one decimal and Imperial ones two, matching
            // ResultThicknessReductionStringFormatted. Metric values of 100 or more are switched
            // to "0" separately in the CurrentThickness and MinimumAllowedThickness fields.
            string thicknessFormat = ((WearCalcMetricUnitType)calc.MeasurementUnitType == WearCalcMetricUnitType.Metric) ? "0.0" : "0.00";

            // ComparisonType is mapped by member name through Enum.Parse. For each defined
            // comparison mode, the DTO enum must therefore have a member with the same name, or
            // Parse throws ArgumentException; the numeric values of the two enums may differ.
            // TimeStampUTC converts the device's local time to UTC. TargetServiceLife uses plain
            // ToString() without the 100 threshold applied to CurrentServiceLife and
            // ResultEstimatedServiceLife.
            var dto = new WearCalcResultsDTO()
            {
                TranslationsLanguage = Translator.Instance.ci.Name,
                PhoneDateTimeZoneOffset = DependencyService.Get<ILocalize>().GetCurrentTimeZoneInfo().BaseUtcOffset,
                CalculationName = calc.SaveName,
                TimeStampUTC = DateTime.Now.ToUniversalTime(),
                ComparisonType = (WearCalcResultDTOComparisonType)Enum.Parse(typeof(WearCalcResultDTOComparisonType), comparisonType.ToString()),
                WearSteel = calc.WearSteelStringFormatted,
                RockType = calc.RockTypeStringFormatted,
                ReferenceSteel = calc.ReferenceSteelStringFormatted,
                ServiceLifeIncreasePercentage = calc.ResultEstimatedServiceLifeIncreaseStringFormatted,
                ServiceLifeIncrementVSReferenceSteelPercentage = calc.ResultEstimatedServiceLifeIncreaseBasicStringFormatted,
                ServiceLifeUnits = calc.UnitUsedForServiceLifeStringFormatted,
                CurrentServiceLife = (calc.CurrentServiceLife >= 100) ? calc.CurrentServiceLife.ToString("0") : calc.CurrentServiceLife.ToString("0.0"),
                ResultEstimatedServiceLife = (calc.ResultEstimatedServiceLife >= 100) ? calc.ResultEstimatedServiceLife.ToString("0") : calc.ResultEstimatedServiceLife.ToString("0.0"),
                ChartEstimatedServiceLifeMiddleValue = calc.ChartServiceLifeMiddleBarValueStringFormatted,
                ChartServiceLifetimeMaxvalue = calc.ChartServiceLifetimeMaxcalueStringFormatted,
                ThicknessUnit = ((WearCalcMetricUnitType)calc.MeasurementUnitType == WearCalcMetricUnitType.Metric) ? TranslatorWearCalc.Instance.Translate("MeasurementUnitMetric") : TranslatorWearCalc.Instance.Translate("MeasurementUnitImperial"),
                ChartThicknessMinimumValue = calc.ChartThicknessMinimumBarValueStringFormatted,
                ChartThicknessMiddleValue = calc.ChartThicknessMiddleBarValueStringFormatted,
                CurrentThickness = ((WearCalcMetricUnitType)calc.MeasurementUnitType == WearCalcMetricUnitType.Metric && calc.CurrentThickness >= 100) ? calc.CurrentThickness.ToString("0") : calc.CurrentThickness.ToString(thicknessFormat),
                ResultThicknessReduction = calc.ResultThicknessReductionStringFormatted,
                MinimumAllowedThickness = ((WearCalcMetricUnitType)calc.MeasurementUnitType == WearCalcMetricUnitType.Metric && calc.MinimumAllowedThickness >= 100) ? calc.MinimumAllowedThickness.ToString("0") : calc.MinimumAllowedThickness.ToString(thicknessFormat),
                TargetServiceLife = calc.TargetServiceLife.ToString(),
                ShareToEmail = shareToEmail,
                WeightPercentage = calc.ResultReducedWeightPercentageStringFormatted,
                UserId = userId,
            };

            return dto;
        }
    }
}
