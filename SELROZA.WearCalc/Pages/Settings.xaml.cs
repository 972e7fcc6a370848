using System;
using System.Diagnostics.CodeAnalysis;
using SELROZA.WearCalc.AnalyticsAndLogs;
using SELROZA.WearCalc.Messengers;
using SELROZA.WearCalc.Models;
using SELROZA.WearCalc.Translations;
using SELROZA.WearCalc.Validations;
using SELROZA.WearCalc.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SELROZA.WearCalc.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Settings
    {
        #region Fields - private

        /// <summary>
        /// SettingsViewModel for the SettingsPage. (Is initialized in the constructor)
        /// </summary>
        private SettingsViewModel _settingsVm;

        #endregion Fields - private

        #region Methods - constructors

        public Settings()
        {
            // The view model comes from the application resources under the UserVm key, the same
            // resource the XAML binds through StaticResource. It is read before InitializeComponent,
            // whose bindings set the pickers' SelectedIndex and so already raise their handlers.
            _settingsVm = (SettingsViewModel)Application.Current.Resources["UserVm"];

            InitializeComponent();

            #region BindingContext

            BindingContext = _settingsVm;

            #endregion BindingContext
        }

        #endregion Methods

        #region Methods - events

        [SuppressMessage(
            "Reliability",
            "RECS0165:Asynchronous methods should return a Task instead of void",
            Justification = "This is an event method which takes in the form: void SomeMethodName(object sender, EventArgs e).")]
        private async void SettingsBtnUpdate_OnClicked(object sender, EventArgs e)
        {
            try
            {
                bool isBusy = false;

                // All four fields must pass; && stops at the first failure, so later fields are
                // not validated once one fails.
                if (EntryValidator.ValidateFields(EmailValidator) && EntryValidator.ValidateFields(SettingsEntryFirstName) && EntryValidator.ValidateFields(SettingsEntryLastName) && EntryValidator.ValidateFields(SettingsEntryCompany))
                {
                    try
                    {
                        isBusy = true;

                        _settingsVm.ToggleIsBusy();

                        // The view model sends the user through UserClient.UpdateUser, stores the
                        // answer on the device, converts the open calculation when the unit
                        // changed, and clears IsBusy when the answer has arrived.
                        UserMessenger.Instance.Send(UserMessenger.UserMessages.UPDATE_USER);

                        // The busy state now belongs to the view model, so finally must not reset
                        // it.
                        isBusy = false;
                    }
                    catch (Exception ex)
                    {
                        // The local copy is set false too, so that finally does not repeat this
                        // reset.
                        isBusy = _settingsVm.IsBusy = false;

                        await Application.Current.MainPage.DisplayAlert(Translator.Instance.Translate("Error"), ex.Message, Translator.Instance.Translate("Ok"));

                        AppcenterAnalyticEvents.Instance.LogExceptionEvent(nameof(SettingsBtnUpdate_OnClicked), ex);
                    }
                    finally
                    {
                        // Runs only when an exception escaped after busy was raised and was not
                        // already handled.
                        if (isBusy)
                        {
                            _settingsVm.IsBusy = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                await Application.Current.MainPage.DisplayAlert(Translator.Instance.Translate("Error"), ex.Message, Translator.Instance.Translate("Ok"));
                AppcenterAnalyticEvents.Instance.LogExceptionEvent(nameof(SettingsBtnUpdate_OnClicked), ex);
            }
        }

        /// <summary>
        /// Updates the UI Language
        /// </summary>
        /// <param name="sender">SettingsPickerUILanguage</param>
        /// <param name="e">EventArgs</param>
        private void SettingsPickerUILanguage_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var settingsPickerUiLanguage = (Picker)sender;
                // SelectedIndex is -1 when nothing is selected; the else branch falls back to
                // English and index 0.
                if (settingsPickerUiLanguage.SelectedIndex > -1)
                {
                    _settingsVm.UpdateCulture(_settingsVm.UILanguageChoices[settingsPickerUiLanguage.SelectedIndex]);
                }
                else
                {
                    // The index must n't be possible, but update the culture to default.
                    _settingsVm.UpdateCulture(_settingsVm.UILanguageChoices[0]);
                    // Setting SelectedIndex raises this handler again, this time taking the first
                    // branch with index 0.
                    settingsPickerUiLanguage.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Application.Current.MainPage.DisplayAlert(Translator.Instance.Translate("Error"), ex.Message, Translator.Instance.Translate("Ok"));
                AppcenterAnalyticEvents.Instance.LogExceptionEvent(((View)sender).AutomationId, ex);
            }
        }

        /// <summary>
        /// SettingsPickerUnit_OnSelectedIndexChanged to check if the measurement unit has changed
        /// </summary>
        /// <param name="sender">Picker</param>
        /// <param name="e">EventArgs</param>
        private void SettingsPickerUnit_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var settingsPickerUnit = (Picker)sender;

                if (settingsPickerUnit.SelectedIndex > -1)
                {
                    // The unit is kept on the edited user; Update stores it and converts the open
                    // calculation when it differs from the stored user's unit.
                    _settingsVm.CurrentUser.SelectedUnit = (Unit)settingsPickerUnit.SelectedIndex;
                }
                else
                {
                    // The index must n't be possible, but update the measurement unit to default (Metric).
                    _settingsVm.CurrentUser.SelectedUnit = Unit.Metric;
                    // This re-raises the handler with index 0.
                    settingsPickerUnit.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                Application.Current.MainPage.DisplayAlert(Translator.Instance.Translate("Error"), ex.Message, Translator.Instance.Translate("Ok"));
                AppcenterAnalyticEvents.Instance.LogExceptionEvent(((View)sender).AutomationId, ex);
            }
        }
        #endregion Methods - events
    }
}
