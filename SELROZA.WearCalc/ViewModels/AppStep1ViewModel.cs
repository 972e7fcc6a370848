using System.Collections.Generic;
using SELROZA.WearCalc.BL;
using SELROZA.WearCalc.Messengers;
using SELROZA.WearCalc.SharedState;
using SELROZA.WearCalc.Translations;
using SELROZA.WearCalc.WearCalc.BL;
using SELROZA.WearCalc.WearCalc.Data;

namespace SELROZA.WearCalc.ViewModels
{
    /// <summary>
    /// The step 1 view model (resource AppStep1VM): rock type, reference steel and wear steel of
    /// the current calculation, and the service life gain of the chosen steels. The wear steels
    /// offered are the ones after the reference steel, so wear picker position i is steel
    /// reference + 1 + i.
    /// </summary>
    public class AppStep1ViewModel : BaseViewModel
    {
        private List<string> wearSteelItemsSource;
        private int wearSteelItemsSourceStartFromIndex = -1;

        /// <summary>
        /// True while the pages take new values; a picker whose list is replaced reports -1 then,
        /// which is no choice of the user.
        /// </summary>
        private bool refreshing;

        public AppStep1ViewModel()
        {
            CalculationMessenger.Subscribe(this, CalculationMessenger.CalcMessages.CALCULATION_RESULT_UPDATED, Refresh);
            CalculationMessenger.Subscribe(this, CalculationMessenger.CalcMessages.CALC_SERVICE_LIFE_DECREASE, () =>
            {
                if (AppStep1ImgServiceLifeArrowLeftIconButton_Visible)
                {
                    AppStep1PickerWearSteelSelectedIndex--;
                }
            });
            CalculationMessenger.Subscribe(this, CalculationMessenger.CalcMessages.CALC_SERVICE_LIFE_INCREASE, () =>
            {
                if (AppStep1ImgServiceLifeArrowRightIconButton_Visible)
                {
                    AppStep1PickerWearSteelSelectedIndex++;
                }
            });
        }

        private static Models.Calculation CurrentCalculation => LocalState.Instance.CurrentCalculation;

        private static int WearSteelStartFromIndex => CurrentCalculation.ReferenceSteel + 1;

        private static bool AllSelected => CurrentCalculation.RockType >= 0 && CurrentCalculation.ReferenceSteel >= 0 && CurrentCalculation.WearSteel >= 0;

        public string AppStep1UnitNotificationText => string.Format(Translator.Instance.Translate("AppStep1UnitNotificationText"), DropDownListValues.MeasurementUnitsEnumIndexToString((int)LocalState.Instance.CurrentUser.SelectedUnit));

        public List<string> AppStep1PickerRockTypeItemsSource { get; } = DropDownListValues.RockTypeEnumListToStringList();

        public int AppStep1PickerRockTypeSelectedIndex
        {
            get { return CurrentCalculation.RockType; }
            set
            {
                if (refreshing || value == CurrentCalculation.RockType)
                {
                    return;
                }
                CurrentCalculation.RockType = value;
                UpdateResults();
            }
        }

        public List<string> AppStep1PickerReferenceSteelItemsSource { get; } = DropDownListValues.ReferenceSteelEnumListToStringList();

        /// <summary>
        /// A wear steel that is no longer after the reference steel is cleared.
        /// </summary>
        public int AppStep1PickerReferenceSelectedIndex
        {
            get { return CurrentCalculation.ReferenceSteel; }
            set
            {
                if (refreshing || value == CurrentCalculation.ReferenceSteel)
                {
                    return;
                }
                CurrentCalculation.ReferenceSteel = value;
                if (CurrentCalculation.WearSteel < WearSteelStartFromIndex)
                {
                    CurrentCalculation.WearSteel = -1;
                }
                UpdateResults();
            }
        }

        /// <summary>
        /// The list is made again only when the reference steel changes, so a picker keeps its
        /// list (and its selection) on other changes.
        /// </summary>
        public List<string> AppStep1PickerWearSteelItemsSource
        {
            get
            {
                if (wearSteelItemsSourceStartFromIndex != WearSteelStartFromIndex)
                {
                    wearSteelItemsSourceStartFromIndex = WearSteelStartFromIndex;
                    wearSteelItemsSource = DropDownListValues.WearSteelEnumListToStringList(WearSteelStartFromIndex);
                }
                return wearSteelItemsSource;
            }
        }

        public int AppStep1PickerWearSteelSelectedIndex
        {
            get { return CurrentCalculation.WearSteel < 0 ? -1 : CurrentCalculation.WearSteel - WearSteelStartFromIndex; }
            set
            {
                if (refreshing || value == AppStep1PickerWearSteelSelectedIndex)
                {
                    return;
                }
                CurrentCalculation.WearSteel = value < 0 ? -1 : value + WearSteelStartFromIndex;
                UpdateResults();
            }
        }

        public bool AppStep1LblSelectGuide_Visible => !AllSelected;

        public bool AppResultsLblNoticeDuroxite100_Visible => CurrentCalculation.WearSteel == (int)WearCalcSteelType.Duroxite_100;

        public bool AppStep1StackLayoutServiceLifePercentageResult_Visible => AllSelected;

        public bool AppStep1ImgServiceLifeArrowLeftIconButton_Visible => AllSelected && AppStep1PickerWearSteelSelectedIndex > 0;

        public string AppStep1LblServiceLifeResultPercentage => CurrentCalculation.ResultEstimatedServiceLifeIncreaseBasicStringFormatted;

        public bool AppStep1ImgServiceLifeArrowRightIconButton_Visible => AllSelected && AppStep1PickerWearSteelSelectedIndex < AppStep1PickerWearSteelItemsSource.Count - 1;

        /// <summary>
        /// A gain above 1 is shown as "times" longer service life, otherwise as a percentage
        /// (ResultHelper.ResultEstimatedServiceLifeIncreaseBasicStringFormatted).
        /// </summary>
        public bool AppStep1LblServiceLifeResultSubTitleHeader_IsVisible => CurrentCalculation.ResultEstimatedServiceLifeIncreaseBasic <= 1;

        public bool AppStep1LblServiceLifeResultSubTitleHeaderTimes_IsVisible => CurrentCalculation.ResultEstimatedServiceLifeIncreaseBasic > 1;

        private static void UpdateResults()
        {
            CalculationLogic.UpdateDefaultMinimumMaximumValues();
            CalculationLogic.UpdateCalculationResults(true);
        }

        private void Refresh()
        {
            refreshing = true;
            OnAllPropertiesChanged();
            refreshing = false;
        }
    }
}
