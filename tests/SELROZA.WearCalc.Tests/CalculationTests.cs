/*
 * Unit tests of the calculation core, run in-process without a device. A helper clears the shared
 * current calculation held by LocalState, sets the rock, steels, mode and unit, then applies the
 * defaults and limits before it computes the results. That order matters, because the results are
 * computed from the default 20 hours and 25 mm. The other tests change single inputs and run the
 * update again to check how values are scaled, kept, converted and formatted. Further tests cover
 * the picker lists, the translators and the payload built for sharing.
 */
using System;
using SELROZA.WearCalc.Android;
using SELROZA.WearCalc.BL;
using SELROZA.WearCalc.Models;
using SELROZA.WearCalc.SharedState;
using SELROZA.WearCalc.Translations;
using SELROZA.WearCalc.WearCalc.BL;
using SELROZA.WearCalc.WearCalc.Data;
using SELROZA.WearCalc.WearCalc.DTO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SELROZA.WearCalc.Tests
{
    /// <summary>
    /// The calculation core as the view models drive it: LocalState's current calculation, its
    /// defaults and limits, and the results recomputed from WearCalcData.
    /// </summary>
    public class CalculationTests
    {
        private static Models.Calculation Calculate(WearCalcComparisonType mode, WearCalcSteelType reference, WearCalcSteelType wear)
        {
            // A user left by an earlier test, such as the imperial one set in
            // UnitChange_ConvertsThicknessesOnce, would otherwise change the units of this
            // calculation.
            LocalState.Instance.CurrentUser = null;
            CalculationLogic.ClearCalculation();
            var calc = LocalState.Instance.CurrentCalculation;
            calc.RockType = (int)WearCalcRockType.Basalt;
            calc.ReferenceSteel = (int)reference;
            calc.WearSteel = (int)wear;
            calc.ComparisonMode = (int)mode;
            calc.UnitUsedForServiceLife = (int)WearCalcTimeUnitType.Hours;
            // Defaults must be in place before the results, or the calculation would run without
            // its service life and thickness.
            CalculationLogic.UpdateDefaultMinimumMaximumValues();
            CalculationLogic.UpdateCalculationResults();
            return calc;
        }

        // Basalt: Hardox 400 = 2.4, Hardox 500 = 4.7, so the gain is 4.7 / 2.4 - 1 = 0.9583.
        // Defaults: 20 hours now, 27 hours target, 25 mm, minimum 0 mm.
        [Fact]
        public void ServiceLifeComparison_GivesGainThicknessWeightAndChart()
        {
            var calc = Calculate(WearCalcComparisonType.ServiceLife, WearCalcSteelType.Hardox_400, WearCalcSteelType.Hardox_500);

            Assert.Equal(20, calc.CurrentServiceLife);
            Assert.Equal(25, calc.CurrentThickness);
            Assert.Equal(39.1667, calc.ResultEstimatedServiceLife, 4);          // 20 * 1.9583
            Assert.Equal("39.2", calc.EstimatedServiceLifeStringFormatted);
            Assert.Equal("+ 95.8 %", calc.ResultEstimatedServiceLifeIncreaseStringFormatted);
            Assert.Equal(12.766, calc.ResultThicknessReduction, 3);             // 25 / 1.9583
            Assert.Equal("12.8", calc.ResultThicknessReductionStringFormatted);
            // Weight follows thickness: 12.766 / 25 - 1 = -0.489, shown as -48.9 %.
            Assert.Equal("-48.9 %", calc.ResultReducedWeightPercentageStringFormatted);
            Assert.Equal("39.2", calc.ChartServiceLifetimeMaxcalueStringFormatted);
            Assert.Equal("12.8", calc.ChartThicknessMinimumBarValueStringFormatted);
            Assert.Equal("18.9", calc.ChartThicknessMiddleBarValueStringFormatted); // (25 + 12.766) / 2

            // A fractional service life is scaled as entered: 20.5 * 1.9583 = 40.15.
            calc.CurrentServiceLife = 20.5;
            // Changing an input does not recompute by itself; the update is called again.
            CalculationLogic.UpdateCalculationResults();
            Assert.Equal(40.1458, calc.ResultEstimatedServiceLife, 4);
            Assert.Equal("40.1", calc.EstimatedServiceLifeStringFormatted);
        }

        // Mild steel = 1, Hardox 500 = 4.7: a gain of 3.7, shown as 4.7 times.
        [Fact]
        public void ThicknessComparison_ShowsLargeGainAsTimes()
        {
            var calc = Calculate(WearCalcComparisonType.Thickness, WearCalcSteelType.Mild_Steel, WearCalcSteelType.Hardox_500);

            // A gain of 3.7 is shown as the factor 4.7 times rather than as a percentage.
            Assert.Equal("4.7 times", calc.ResultEstimatedServiceLifeIncreaseBasicStringFormatted);
            Assert.Equal("94.0", calc.EstimatedServiceLifeStringFormatted);      // 20 * 4.7
            Assert.Equal("5.3", calc.ResultThicknessReductionStringFormatted);   // 25 / 4.7
            // 5.319 / 25 - 1 = -0.787.
            Assert.Equal("-78.7 %", calc.ResultReducedWeightPercentageStringFormatted);
        }

        // Target 27 of 20 hours: +35 %; thickness 27 * 25 / (20 * 1.9583) = 17.23 mm.
        [Fact]
        public void CombinedComparison_UsesTargetServiceLife()
        {
            var calc = Calculate(WearCalcComparisonType.CombinedServiceLifeAndThickness, WearCalcSteelType.Hardox_400, WearCalcSteelType.Hardox_500);

            Assert.Equal(27, calc.TargetServiceLife);
            // In the combined mode the estimated life is the target of 27 hours, not 20 * 1.9583.
            Assert.Equal("27.0", calc.EstimatedServiceLifeStringFormatted);
            Assert.Equal("+ 35.0 %", calc.ResultEstimatedServiceLifeIncreaseStringFormatted);
            Assert.Equal("17.2", calc.ResultThicknessReductionStringFormatted);
            // 17.23 / 25 - 1 = -0.311.
            Assert.Equal("-31.1 %", calc.ResultReducedWeightPercentageStringFormatted);
            Assert.Equal("33.1", calc.ChartServiceLifeMiddleBarValueStringFormatted);  // (39.17 + 27) / 2
            Assert.Equal("21.1", calc.ChartThicknessMiddleBarValueStringFormatted);    // (25 + 17.23) / 2
        }

        [Fact]
        public void SharePayload_CarriesTheFormattedResults()
        {
            // The platform part, as MainActivity starts it, gives ResultToDTO its time zone.
            Xamarin.Forms.Forms.Init(new MainActivity(), null);
            var calc = Calculate(WearCalcComparisonType.CombinedServiceLifeAndThickness, WearCalcSteelType.Hardox_400, WearCalcSteelType.Hardox_500);
            var userId = Guid.NewGuid();

            var dto = ResultHelper.ResultToDTO(calc, "to@mail.example", userId);

            Assert.Equal(WearCalcResultDTOComparisonType.CombinedServiceLifeAndThickness, dto.ComparisonType);
            Assert.Equal("+ 35.0 %", dto.ServiceLifeIncreasePercentage);
            Assert.Equal("+ 95.8 %", dto.ServiceLifeIncrementVSReferenceSteelPercentage);
            Assert.Equal("mm", dto.ThicknessUnit);
            Assert.Equal("25.0", dto.CurrentThickness);
            Assert.Equal("17.2", dto.ResultThicknessReduction);
            // The target service life is formatted without a decimal, while thicknesses keep one.
            Assert.Equal("27", dto.TargetServiceLife);
            Assert.Equal(TimeZoneInfo.Local.BaseUtcOffset, dto.PhoneDateTimeZoneOffset);
            Assert.Equal(Translator.Instance.ci.Name, dto.TranslationsLanguage);
            // Both values are compared as one tuple, so a mismatch reports the pair.
            Assert.Equal(("to@mail.example", userId), (dto.ShareToEmail, dto.UserId));
        }

        [Fact]
        public void UnsetSelection_LeavesResultsAsTheyWere()
        {
            var calc = Calculate(WearCalcComparisonType.ServiceLife, WearCalcSteelType.Hardox_400, WearCalcSteelType.Hardox_500);
            // -1 marks an unset wear steel; an update with it leaves the results alone, so 100
            // hours does not turn into 195.8.
            calc.WearSteel = -1;
            calc.CurrentServiceLife = 100;

            CalculationLogic.UpdateCalculationResults();

            Assert.Equal("39.2", calc.EstimatedServiceLifeStringFormatted);
        }

        [Fact]
        public void Defaults_ReplaceOnlyUnsetValues()
        {
            CalculationLogic.ClearCalculation();
            var calc = LocalState.Instance.CurrentCalculation;
            // Set before the defaults are applied: a value already entered must survive, even
            // though it is above the maximum of 50 for years.
            calc.CurrentServiceLife = 100;
            calc.UnitUsedForServiceLife = (int)WearCalcTimeUnitType.Years;

            CalculationLogic.UpdateDefaultMinimumMaximumValues();

            Assert.Equal(100, calc.CurrentServiceLife);
            // With years as the unit the default target is 3 and the current service life may go
            // up to 50.
            Assert.Equal(3, calc.TargetServiceLife);
            Assert.Equal(50, calc.CurrentServiceLifeMaximumValue);
        }

        [Fact]
        public void UnitChange_ConvertsThicknessesOnce()
        {
            var calc = Calculate(WearCalcComparisonType.ServiceLife, WearCalcSteelType.Hardox_400, WearCalcSteelType.Hardox_500);
            calc.CurrentThickness = 25.4;
            LocalState.Instance.CurrentUser = new User { SelectedUnit = Unit.Imperial };

            CalculationLogic.UpdateMeasurementUnitChange();
            // The second call finds the calculation already imperial and converts nothing, so 25.4
            // mm ends as 1 inch, not 1 / 25.4.
            CalculationLogic.UpdateMeasurementUnitChange();

            Assert.Equal(Unit.Imperial, calc.MeasurementUnitType);
            Assert.Equal(1, calc.CurrentThickness, 6);
            // The imperial maximum thickness is 20.
            Assert.Equal(20, calc.CurrentThicknessMaximumValue);
            // Imperial results are formatted to two decimals: 1 / 1.9583 = 0.51.
            Assert.Equal("0.51", calc.ResultThicknessReductionStringFormatted);  // 1 / 1.9583, in inches

            // A fractional thickness is used as entered: 1.5 / 1.9583.
            calc.CurrentThickness = 1.5;
            CalculationLogic.UpdateCalculationResults();
            Assert.Equal(0.766, calc.ResultThicknessReduction, 3);
            Assert.Equal("0.77", calc.ResultThicknessReductionStringFormatted);
        }

        [Fact]
        public void PickerLists_AreTranslatedInEnumOrder()
        {
            var rocks = DropDownListValues.RockTypeEnumListToStringList();
            // The wear steel list starts at the steel passed in and runs on in enum order, so it
            // holds six entries.
            var wearSteels = DropDownListValues.WearSteelEnumListToStringList((int)WearCalcSteelType.Hardox_450);

            Assert.Equal(23, rocks.Count);
            Assert.Equal("Basalt", rocks[0]);
            Assert.Equal("Sand", rocks[22]);
            Assert.Equal(new[] { "Hardox 450", "Hardox 500", "Hardox 550", "Hardox 600", "Hardox Extreme", "Duroxite 100" }, wearSteels);
            Assert.Equal(new[] { "Service life", "Thickness", "Service life and thickness" }, DropDownListValues.ComparisonModeOptionsEnumListToStringList());
        }

        [Fact]
        public void Translators_ReturnResourceTextOrKey()
        {
            Assert.Equal("Hardox 400", TranslatorWearCalc.Instance.Translate("SteelTypeHardox_400"));
            Assert.Equal("https://www.steel-vendor.example/privacy", Translator.Instance.Translate("TermsAndConditionsLblPrivacyPolicyHyperlink1NavigationURL"));
            // A key with no resource text comes back unchanged, not null.
            Assert.Equal("NoSuchKey", Translator.Instance.Translate("NoSuchKey"));
        }
    }
}
