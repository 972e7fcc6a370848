using System.Collections.Generic;
using SELROZA.WearCalc.BL;
using SELROZA.WearCalc.Messengers;
using SELROZA.WearCalc.Models;
using SELROZA.WearCalc.SharedState;
using SELROZA.WearCalc.WearCalc.BL;
using SELROZA.WearCalc.WearCalc.Data;
using Xamarin.Forms;

namespace SELROZA.WearCalc.ViewModels
{
    /// <summary>
    /// The step 2 view model (resource AppStep2VM): the comparison mode, the service life unit
    /// and the values of the current calculation with their stepper limits. The forms show the
    /// values that ResultHelper uses for the mode: current service life (ServiceLife), current
    /// thickness (Thickness), or all four (CombinedServiceLifeAndThickness).
    /// </summary>
    public class AppStep2ViewModel : BaseViewModel
    {
        public AppStep2ViewModel()
        {
            // After the change that sent it: an entry that is still setting its text would
            // otherwise take the value back (e.g. "12" for "12.") and set its text in turn, without
            // end (CustomEntryWithStepper's property callbacks set the value again).
            CalculationMessenger.Subscribe(this, CalculationMessenger.CalcMessages.CALCULATION_RESULT_UPDATED, () => Device.BeginInvokeOnMainThread(OnAllPropertiesChanged));
        }

        private static Models.Calculation CurrentCalculation => LocalState.Instance.CurrentCalculation;

        private static bool IsMode(WearCalcComparisonType mode) => CurrentCalculation.ComparisonMode == (int)mode;

        public List<string> AppStep2PickerComparisonModeItemsSource { get; } = DropDownListValues.ComparisonModeOptionsEnumListToStringList();

        /// <summary>
        /// The limits and defaults depend on the mode and the service life unit.
        /// </summary>
        public int AppStep2PickerComparisonModeSelectedIndex
        {
            get { return CurrentCalculation.ComparisonMode; }
            set
            {
                if (value == CurrentCalculation.ComparisonMode)
                {
                    return;
                }
                CurrentCalculation.ComparisonMode = value;
                CalculationLogic.UpdateDefaultMinimumMaximumValues();
                CalculationLogic.UpdateCalculationResults(true);
            }
        }

        public List<string> AppStep2PickerUnitUsedForServiceLifeItemsSource { get; } = DropDownListValues.ServiceLifeUnitsEnumListToStringList();

        public int AppStep2PickerUnitUsedForServiceLifeSelectedIndex
        {
            get { return CurrentCalculation.UnitUsedForServiceLife; }
            set
            {
                if (value == CurrentCalculation.UnitUsedForServiceLife)
                {
                    return;
                }
                CurrentCalculation.UnitUsedForServiceLife = value;
                CalculationLogic.UpdateDefaultMinimumMaximumValues();
                CalculationLogic.UpdateCalculationResults(true);
            }
        }

        public bool AppStep2StackLayoutServiceLifeForm_IsVisible => !IsMode(WearCalcComparisonType.Thickness);

        public bool AppStep2LblTargetServiceLife_IsVisible => IsMode(WearCalcComparisonType.CombinedServiceLifeAndThickness);

        public bool AppStep2StackLayoutThicknessForm_IsVisible => !IsMode(WearCalcComparisonType.ServiceLife);

        public bool AppStep2StackLayoutMinimumAllowedThickness_IsVisible => IsMode(WearCalcComparisonType.CombinedServiceLifeAndThickness);

        public string ServiceLifeUnitText => DropDownListValues.ServiceLifeUnitsEnumIndexToString(CurrentCalculation.UnitUsedForServiceLife);

        public string MeasurementUnitText => DropDownListValues.MeasurementUnitsEnumIndexToString((int)CurrentCalculation.MeasurementUnitType);

        #region Values

        // A value that stays the same (e.g. "12." after "12") is not written, so the entry keeps
        // the text being typed; a changed value is shown back in its own form ("1,5" as "1.5").

        public double CurrentServiceLife
        {
            get { return CurrentCalculation.CurrentServiceLife; }
            set
            {
                if (value != CurrentCalculation.CurrentServiceLife)
                {
                    CurrentCalculation.CurrentServiceLife = value;
                    CalculationLogic.UpdateCalculationResults(true);
                }
            }
        }

        public double CurrentServiceLifeStepperIncrement => 1;

        public double CurrentServiceLifeMinimumValue => CurrentCalculation.CurrentServiceLifeMinimumValue;

        public double CurrentServiceLifeMaximumValue => CurrentCalculation.CurrentServiceLifeMaximumValue;

        public double TargetServiceLife
        {
            get { return CurrentCalculation.TargetServiceLife; }
            set
            {
                if (value != CurrentCalculation.TargetServiceLife)
                {
                    CurrentCalculation.TargetServiceLife = value;
                    CalculationLogic.UpdateCalculationResults(true);
                }
            }
        }

        public double TargetServiceLifeStepperIncrement => 1;

        public double TargetServiceLifeMinimumValue => CurrentCalculation.TargetServiceLifeMinimumValue;

        public double TargetServiceLifeMaximumValue => CurrentCalculation.TargetServiceLifeMaximumValue;

        public double CurrentThickness
        {
            get { return CurrentCalculation.CurrentThickness; }
            set
            {
                if (value != CurrentCalculation.CurrentThickness)
                {
                    CurrentCalculation.CurrentThickness = value;
                    CalculationLogic.UpdateCalculationResults(true);
                }
            }
        }

        /// <summary>
        /// 1 mm, or 1/8 in.
        /// </summary>
        public double CurrentThicknessStepperIncrement => CurrentCalculation.MeasurementUnitType == Unit.Metric ? 1 : 0.125;

        public double CurrentThicknessMinimumValue => CurrentCalculation.CurrentThicknessMinimumValue;

        public double CurrentThicknessMaximumValue => CurrentCalculation.CurrentThicknessMaximumValue;

        public double MinimumAllowedThickness
        {
            get { return CurrentCalculation.MinimumAllowedThickness; }
            set
            {
                if (value != CurrentCalculation.MinimumAllowedThickness)
                {
                    CurrentCalculation.MinimumAllowedThickness = value;
                    CalculationLogic.UpdateCalculationResults(true);
                }
            }
        }

        public double MinimumAllowedThicknessStepperIncrement => CurrentThicknessStepperIncrement;

        public double MinimumAllowedThicknessMinimumValue => CurrentCalculation.MinimumAllowedThicknessMinimumValue;

        public double MinimumAllowedThicknessMaximumValue => CurrentCalculation.MinimumAllowedThicknessMaximumValue;

        #endregion
    }
}
