using System;
using Newtonsoft.Json;
using SELROZA.WearCalc.BL;
using SELROZA.WearCalc.Clients;
using SELROZA.WearCalc.Extensions;
using SELROZA.WearCalc.Messengers;
using SELROZA.WearCalc.SharedState;
using SELROZA.WearCalc.Translations;
using SELROZA.WearCalc.WearCalc.BL;

namespace SELROZA.WearCalc.ViewModels
{
    /// <summary>
    /// The calculation view model (resource CalculationVM, the share page's context): starts,
    /// clears, saves and shares the current calculation.
    /// </summary>
    public class CalculationViewModel : BaseViewModel
    {
        private bool useMyEmail = true;
        private string shareToEmail;
        private bool isBusy;

        public CalculationViewModel()
        {
            CalculationMessenger.Subscribe(this, CalculationMessenger.CalcMessages.CLEAR_CALCULATION, CalculationLogic.ClearCalculation);
            CalculationMessenger.Subscribe<int>(this, CalculationMessenger.CalcMessages.CALCULATION_VIEW_CHANGED, view =>
            {
                // A new calculation starts with nothing chosen, in the user's unit and with the
                // default values.
                if (view == (int)CalculationMessenger.CalcViews.INTROPAGE)
                {
                    CalculationLogic.ClearCalculation();
                    CalculationLogic.UpdateDefaultMinimumMaximumValues();
                }
            });
            CalculationMessenger.Subscribe(this, CalculationMessenger.CalcMessages.SAVE_CURRENT_CALCULATION_TO_DEVICE_STORE, SaveCurrentCalculation);
            CalculationMessenger.Subscribe(this, CalculationMessenger.CalcMessages.SHARE_CALC_RESULTS, ShareCurrentCalculation);
            CalculationMessenger.Subscribe<bool>(this, CalculationMessenger.CalcMessages.CALCULATION_CLIENT_RESPONSE_RESULTS_SHARED, shared =>
            {
                if (shared)
                {
                    Toaster.LongMessage(TranslatorWearCalc.Instance.Translate("CalculationWasShared"));
                }
            });
            CalculationMessenger.Subscribe<string>(this, CalculationMessenger.CalcMessages.CALCULATION_CLIENT_RESPONSE_ERROR, message =>
            {
                App.Navigation.CurrentPage.DisplayAlert(Translator.Instance.Translate("ErrorMessagePopUpTitle"), message, Translator.Instance.Translate("ErrorMessageGoBackAndTryAgain"));
            });
        }

        public bool AppShareResultsSwitchUseMyEmail_IsToggled
        {
            get { return useMyEmail; }
            set { useMyEmail = value; OnPropertyChanged(); }
        }

        public string AppShareResultsLblUseMyEmailDetail => LocalState.Instance.CurrentUser.Email;

        public string ShareToEmail
        {
            get { return shareToEmail; }
            set { shareToEmail = value; OnPropertyChanged(); }
        }

        public bool IsBusy
        {
            get { return isBusy; }
            set { isBusy = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// The texts of the choices, which the shared results and the saved name show.
        /// </summary>
        private static void UpdateChoiceTexts(Models.Calculation calculation)
        {
            calculation.RockTypeStringFormatted = DropDownListValues.RockTypeEnumIndexToString(calculation.RockType);
            calculation.ReferenceSteelStringFormatted = DropDownListValues.ReferenceSteelEnumIndexToString(calculation.ReferenceSteel);
            calculation.WearSteelStringFormatted = DropDownListValues.WearSteelEnumIndexToString(calculation.WearSteel);
            calculation.UnitUsedForServiceLifeStringFormatted = DropDownListValues.ServiceLifeUnitsEnumIndexToString(calculation.UnitUsedForServiceLife);
        }

        /// <summary>
        /// Adds a copy of the current calculation to the saved ones, named by rock type and wear
        /// steel.
        /// </summary>
        private async void SaveCurrentCalculation()
        {
            var calculation = LocalState.Instance.CurrentCalculation;
            UpdateChoiceTexts(calculation);
            calculation.SaveName = calculation.RockTypeStringFormatted + " - " + calculation.WearSteelStringFormatted;
            calculation.SaveTimeStampShort = DateTime.Now.ToString("g", Translator.Instance.ci);

            var calculations = DeviceStore.LoadCalculations();
            calculations.Add(JsonConvert.DeserializeObject<Models.Calculation>(JsonConvert.SerializeObject(calculation)));
            await calculations.StoreCalculationsToDevice();
            Toaster.LongMessage(TranslatorWearCalc.Instance.Translate("CalcuationSavedToasterMsg"));
        }

        /// <summary>
        /// Sends the results to the user's own address or to the one entered; the answer comes as
        /// a message.
        /// </summary>
        private async void ShareCurrentCalculation()
        {
            var calculation = LocalState.Instance.CurrentCalculation;
            var user = LocalState.Instance.CurrentUser;
            UpdateChoiceTexts(calculation);

            IsBusy = true;
            await CalculationClient.Instance.ShareCalculation(calculation, AppShareResultsSwitchUseMyEmail_IsToggled ? user.Email : ShareToEmail, user.RegistrationId);
            IsBusy = false;
        }
    }
}
