using SELROZA.WearCalc.BL;
using SELROZA.WearCalc.Extensions;
using SELROZA.WearCalc.Messengers;
using SELROZA.WearCalc.Models;

namespace SELROZA.WearCalc.ViewModels
{
    /// <summary>
    /// The terms view model (resource TermsAndConditionsVm): the terms to read, either the
    /// approved ones stored on the device or the current ones from the back end, and the
    /// agreement box that enables Continue. Approved terms are stored on the device.
    /// </summary>
    public class TermsViewModel : BaseViewModel
    {
        private Terms currentTerms;
        private bool isChecked;

        public TermsViewModel()
        {
            TermsMessenger.Subscribe(this, TermsMessenger.TermsMessages.APP_LOADING_INITIALIZE_TERMS_DATA, () =>
            {
                CurrentTerms = DeviceStore.LoadTerms();
                TermsMessenger.Instance.Send(TermsMessenger.TermsMessages.TERMSVM_TO_APPINITIALIZEVM_TERMS_FROM_DEVICE_STORE, CurrentTerms);
            });
            TermsMessenger.Subscribe<Terms>(this, TermsMessenger.TermsMessages.TERMS_CLIENT_RESPONSE_TERMS_FROM_BACKEND, terms => CurrentTerms = terms);
            UserMessenger.Subscribe<System.Tuple<bool, bool>>(this, UserMessenger.UserMessages.USER_APPROVED_TERMS_AND_CONDITIONS_AND_MARKETING, approval => StoreApprovedTerms());
            UserMessenger.Subscribe(this, UserMessenger.UserMessages.USER_APPROVED_UPDATED_TERMS_AND_CONDITIONS, StoreApprovedTerms);
        }

        public Terms CurrentTerms
        {
            get { return currentTerms; }
            set { currentTerms = value; OnPropertyChanged(); }
        }

        public bool TermsAndConditionsCheckBoxAgreeToTermsAndConditions_IsChecked
        {
            get { return isChecked; }
            set
            {
                isChecked = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(TermsAndConditionsBtnContinue_IsEnabled));
            }
        }

        public bool TermsAndConditionsBtnContinue_IsEnabled => isChecked;

        private void StoreApprovedTerms()
        {
            CalculationLogic.SaveTermsToDeviceStorage(CurrentTerms);
            TermsAndConditionsCheckBoxAgreeToTermsAndConditions_IsChecked = false;
        }
    }
}
