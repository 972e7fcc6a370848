/*
 * Keeps the calculation held in LocalState.Instance.CurrentCalculation in step with user choices
 * by reading and writing that shared object directly. A unit change follows a set order: convert
 * both thicknesses, rebuild the minimum and maximum ranges and defaults, then recompute results
 * and broadcast an update, so that ranges and results use the new unit. Result computation is
 * delegated to WearCalcLogic, and its exceptions are reported through the error handler instead of
 * propagating. Two async void helpers start saving terms or a user to device storage without the
 * caller being able to await completion.
 */
using System;
using SELROZA.WearCalc.Messengers;
using SELROZA.WearCalc.Models;
using SELROZA.WearCalc.WearCalc.Data;
using SELROZA.WearCalc.WearCalc.BL;
using SELROZA.WearCalc.SharedState;
using SELROZA.WearCalc.Extensions;
using SELROZA.WearCalc.ErrorHandling;

namespace SELROZA.WearCalc.BL
{
    public static class CalculationLogic
    {
        /// <summary>
        /// Does nothing when the calculation already uses the user's unit, so repeated calls never
        /// convert twice. CurrentUser must be set, or the comparison throws.
        /// </summary>
        public static void UpdateMeasurementUnitChange()
        {
            if (LocalState.Instance.CurrentCalculation.MeasurementUnitType != LocalState.Instance.CurrentUser.SelectedUnit)
            {
                // The old unit is kept because the conversion needs both the source and target
                // units. Reading it after the assignment below would convert from the new unit to
                // itself.
                var selectedUnitPreviousValue = LocalState.Instance.CurrentCalculation.MeasurementUnitType;
                LocalState.Instance.CurrentCalculation.MeasurementUnitType = LocalState.Instance.CurrentUser.SelectedUnit;
                LocalState.Instance.CurrentCalculation.CurrentThickness = ConversionHelper.ConvertMeasurement(LocalState.Instance.CurrentCalculation.CurrentThickness, selectedUnitPreviousValue, LocalState.Instance.CurrentCalculation.MeasurementUnitType);
                LocalState.Instance.CurrentCalculation.MinimumAllowedThickness = ConversionHelper.ConvertMeasurement(LocalState.Instance.CurrentCalculation.MinimumAllowedThickness, selectedUnitPreviousValue, LocalState.Instance.CurrentCalculation.MeasurementUnitType);
                // Ranges are rebuilt after conversion. Defaults only replace values near zero, so
                // the converted thicknesses are kept.
                UpdateDefaultMinimumMaximumValues();
                // Passing true makes the result update also broadcast CALCULATION_RESULT_UPDATED.
                UpdateCalculationResults(true);
            }
        }

        /// <summary>
        /// Replaces the calculation with a new object instead of resetting fields, so any code
        /// still holding the old instance keeps its old values. With no user loaded, the new
        /// calculation keeps its own default unit.
        /// </summary>
        public static void ClearCalculation()
        {
            LocalState.Instance.CurrentCalculation = new Models.Calculation();

            // Set measurement to user's selected unit
            if (LocalState.Instance.CurrentUser != null)
            {
                LocalState.Instance.CurrentCalculation.MeasurementUnitType = LocalState.Instance.CurrentUser.SelectedUnit;
            }
        }

        /// <summary>
        /// By default results are recomputed without notifying anyone; only updateAllResults true
        /// sends the message. If WearCalcLogic throws, the message is skipped, the exception text
        /// is logged and the common error is shown.
        /// </summary>
        public static void UpdateCalculationResults(bool updateAllResults = false)
        {
            try
            {
                WearCalcLogic.UpdateCalculationResults();
                if (updateAllResults)
                {
                    CalculationMessenger.Instance.Send(CalculationMessenger.CalcMessages.CALCULATION_RESULT_UPDATED);
                }
            }
            catch (Exception e)
            {
                SELROZAErrorHandling.HandleError(e.Message, SELROZAErrorHandling.UserFriendlyErrorMessage.CommonError, logResult: true, logMessage: e.Message);
            }
        }
        
        /// <summary>
        /// Flips between the two units: Metric gives Imperial, and Imperial gives Metric. Any other
        /// numeric value is not Imperial, so it also gives Imperial.
        /// </summary>
        public static Unit GetRevertUnit(Unit selectedUnit)
        {
            return selectedUnit != Unit.Imperial ? Unit.Imperial : Unit.Metric;
        }

        /// <summary>
        /// For each of four inputs (current and target service life, current and target thickness),
        /// sets the allowed minimum and maximum from DefaultValueHelper for the comparison mode and
        /// unit. The default value is filled in only when the input is within 0.0001 of zero, which
        /// is treated as unset.
        /// </summary>
        public static void UpdateDefaultMinimumMaximumValues()
        {
            LocalState.Instance.CurrentCalculation.CurrentServiceLifeMinimumValue = DefaultValueHelper.DefaultValueForCurrentServiceLife(LocalState.Instance.CurrentCalculation.ComparisonMode, LocalState.Instance.CurrentCalculation.UnitUsedForServiceLife).minValue;
            LocalState.Instance.CurrentCalculation.CurrentServiceLifeMaximumValue = DefaultValueHelper.DefaultValueForCurrentServiceLife(LocalState.Instance.CurrentCalculation.ComparisonMode, LocalState.Instance.CurrentCalculation.UnitUsedForServiceLife).maxValue;
            // A service life of 0.00005 is replaced by the default, while 12 is kept even if it
            // lies outside the new range.
            if (Math.Abs(LocalState.Instance.CurrentCalculation.CurrentServiceLife) < 0.0001)
            {
                LocalState.Instance.CurrentCalculation.CurrentServiceLife = DefaultValueHelper.DefaultValueForCurrentServiceLife(LocalState.Instance.CurrentCalculation.ComparisonMode, LocalState.Instance.CurrentCalculation.UnitUsedForServiceLife).defaultValue;
            }

            LocalState.Instance.CurrentCalculation.TargetServiceLifeMinimumValue = DefaultValueHelper.DefaultValueForTargetServiceLife(LocalState.Instance.CurrentCalculation.ComparisonMode, LocalState.Instance.CurrentCalculation.UnitUsedForServiceLife).minValue;
            LocalState.Instance.CurrentCalculation.TargetServiceLifeMaximumValue = DefaultValueHelper.DefaultValueForTargetServiceLife(LocalState.Instance.CurrentCalculation.ComparisonMode, LocalState.Instance.CurrentCalculation.UnitUsedForServiceLife).maxValue;
            if (Math.Abs(LocalState.Instance.CurrentCalculation.TargetServiceLife) < 0.0001)
            {
                LocalState.Instance.CurrentCalculation.TargetServiceLife = DefaultValueHelper.DefaultValueForTargetServiceLife(LocalState.Instance.CurrentCalculation.ComparisonMode, LocalState.Instance.CurrentCalculation.UnitUsedForServiceLife).defaultValue;
            }

            // Thickness ranges depend on MeasurementUnitType, passed as its integer value, while
            // service-life ranges depend on UnitUsedForServiceLife, which a unit change does not
            // touch.
            LocalState.Instance.CurrentCalculation.CurrentThicknessMinimumValue = DefaultValueHelper.DefaultValueForCurrentThickness(LocalState.Instance.CurrentCalculation.ComparisonMode, (int)LocalState.Instance.CurrentCalculation.MeasurementUnitType).minValue;
            LocalState.Instance.CurrentCalculation.CurrentThicknessMaximumValue = DefaultValueHelper.DefaultValueForCurrentThickness(LocalState.Instance.CurrentCalculation.ComparisonMode, (int)LocalState.Instance.CurrentCalculation.MeasurementUnitType).maxValue;
            if (Math.Abs(LocalState.Instance.CurrentCalculation.CurrentThickness) < 0.0001)
            {
                LocalState.Instance.CurrentCalculation.CurrentThickness = DefaultValueHelper.DefaultValueForCurrentThickness(LocalState.Instance.CurrentCalculation.ComparisonMode, (int)LocalState.Instance.CurrentCalculation.MeasurementUnitType).defaultValue;
            }

            LocalState.Instance.CurrentCalculation.MinimumAllowedThicknessMinimumValue = DefaultValueHelper.DefaultValueForTargetThickness(LocalState.Instance.CurrentCalculation.ComparisonMode, (int)LocalState.Instance.CurrentCalculation.MeasurementUnitType).minValue;
            LocalState.Instance.CurrentCalculation.MinimumAllowedThicknessMaximumValue = DefaultValueHelper.DefaultValueForTargetThickness(LocalState.Instance.CurrentCalculation.ComparisonMode, (int)LocalState.Instance.CurrentCalculation.MeasurementUnitType).maxValue;
            if (Math.Abs(LocalState.Instance.CurrentCalculation.MinimumAllowedThickness) < 0.0001)
            {
                LocalState.Instance.CurrentCalculation.MinimumAllowedThickness = DefaultValueHelper.DefaultValueForTargetThickness(LocalState.Instance.CurrentCalculation.ComparisonMode, (int)LocalState.Instance.CurrentCalculation.MeasurementUnitType).defaultValue;
            }
        }
        
        /// <summary>
        /// Returns to the caller as soon as the store call first awaits, so the save may still be
        /// running afterwards.
        /// </summary>
        public static async void SaveTermsToDeviceStorage(Terms terms)
        {
            await terms.StoreTermsToDevice();
        }
        public static async void SaveUserToDeviceStorage(User user)
        {
            await user.StoreUserToDevice();
        }
    }
}
