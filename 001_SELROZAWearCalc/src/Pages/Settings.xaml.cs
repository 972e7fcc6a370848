using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using SELROZA.WearCalc.Auth;
using SELROZA.WearCalc.Constants;
using SELROZA.WearCalc.DbUtils;
using SELROZA.WearCalc.DbUtils.Enums;
using SELROZA.WearCalc.DbUtils.Tables;
using SELROZA.WearCalc.Extensions;
using SELROZA.WearCalc.Validations;
using SELROZA.WearCalc.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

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
            InitializeComponent();

            // The view model comes from page resources under the UserVm key, the same resource the
            // XAML binds through StaticResource.
            _settingsVm = (SettingsViewModel)Resources[ConstantsMvvm.UserVm];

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
                    var progressIndicator = new ProgressIndicator
                    {
                        ProgressIndicatorText = "ProgressIndicatorUpdateUser"
                    };

                    try
                    {
                        isBusy = true;

                        _settingsVm.ToggleIsBusy();

                        // The remote update runs inside the progress indicator and must finish
                        // before the local Storage.Update, so the local record is written only
                        // after the remote call returned without throwing.
                        await ProgressIndicatorHelper.DisplayProgressIndicator(
                            _settingsVm.CurrentUser.UpdateUserMensurationDb(progressIndicator),
                            progressIndicator);

                        User user = _settingsVm.CurrentUser.ConvertUserUiToUserModel();

                        await _settingsVm.Storage.Update(user);

                        // The picker handler writes the new unit to Preferences as soon as the
                        // selection changes, while UserDb still holds the unit from before this
                        // save, so a mismatch here means the user switched units and cached culled
                        // areas are cleared.
                        if (Enum.TryParse(Preferences.Get(ConstantsPreferences.MeasurementUnit, string.Empty), out MeasurementUnitEnum newMeasurementUnit))
                        {
                            if (_settingsVm.UserDb.SelectedUnit != newMeasurementUnit)
                            {
                                await _settingsVm.Storage.ClearCulledAreasTable();
                            }
                        }

                        // Resetting the local flag together with the view model keeps the finally
                        // block from toggling busy a second time on the success path.
                        isBusy = _settingsVm.IsBusy = false;

                        bool didWeHaveSuccess = await ProgressIndicatorHelper.DidWeHaveSuccess(
                                                                                Constants.Navigation.NavigateSettings,
                                                                                 () => DependencyService.Get<AuthenticationProvider>().IsTokenExpiredAsync(true),
                                                                                 () => Application.Current.MainPage.DisplayAlert(
                                                                                                                                Strings.Success,
                                                                                                                                Strings.AlertUserUpdateSuccessful,
                                                                                                                                Strings.Ok));

                        if (didWeHaveSuccess)
                        {
                            _settingsVm.UpdateCurrentUser();

                            #region Clear vms
                            // Save measurement page data in vm before switching system unit
                            User userInclData = _settingsVm.CurrentUser.ConvertUserUiToUserModelInclMensurationData();
                            await _settingsVm.Storage.Update(userInclData);

                            // A new MensurationViewModel instance is requested here so its view
                            // can reset the page-shown indicator before the global mensuration and
                            // result keys are removed.
                            var mensurationVm = ((MensurationViewModel)DependencyService.Get<IBaseViewModel>(DependencyFetchTarget.NewInstance));
                            await mensurationVm.View.PageShownIndicatorToPlaceholdersSetter(Constants.Navigation.NavigateMensuration);

                            await _settingsVm.Storage.ClearResultData();
                            Globals.Instance.RemoveKey<MensurationViewModel>(ConstantsMvvm.MensurationPageVm);
                            Globals.Instance.RemoveKey<ResultsViewModel>(ConstantsMvvm.ResultVmKey);
                            #endregion Clear vms

                            // newMeasurementUnit is only assigned when TryParse succeeded earlier;
                            // on failure it holds the enum's default value, so this comparison and
                            // the two below then test against that default rather than a stored
                            // choice.
                            if (_settingsVm.UserDb.SelectedUnit != newMeasurementUnit)
                            {
                                // The area edit view model is dropped only when the unit changed,
                                // since its values depend on the unit in use.
                                Globals.Instance.RemoveKey<EditAreaViewModel>(ConstantsMvvm.ModalAreaEditPageVmKey);
                            }

                            await Application.Current.MainPage.Navigation.PopToRootAsync();

                            // In case we did not change the measurement unit, clear the view to escape nav bar title overlap
                            if (_settingsVm.UserDb.SelectedUnit == newMeasurementUnit)
                            {
                                ((NavigationPage)Application.Current.MainPage).ClearValue(NavigationPage.BarTextColorProperty);
                            }
                        }
                        else
                        {
                            // When the success check fails the view model is rolled back to its
                            // snapshot and the user is sent to onboarding instead of home.
                            await ProgressIndicatorHelper.RestoreSettingsVmFromSnapshot(DependencyFetchTarget.GlobalInstance, _settingsVm);

                            _settingsVm.IsBusy = false;
                            await DependencyService.Get<IBaseView>(DependencyFetchTarget.NewInstance).NavigateToPage(Constants.Navigation.Onboarding);
                        }
                    }
                    catch (CountryNotFoundException ex)
                    {
                        // A missing country restores the snapshot and records the error without
                        // showing an alert to the user.
                        await ProgressIndicatorHelper.RestoreSettingsVmFromSnapshot(DependencyFetchTarget.GlobalInstance, _settingsVm);
                        CrashHandling.RecordException(ex);
                    }
                    catch (Exception ex)
                    {
                        // IsBusyRunningOther is recognised by message text, not by type, and only
                        // shows a toast, so no snapshot restore happens for it.
                        if (ex.Message == ErrorMessages.IsBusyRunningOther)
                        {
                            ToastMessageHelper.ShortMessage(ErrorMessages.IsBusyRunningOther);
                        }
                        else
                        {
                            await ProgressIndicatorHelper.RestoreSettingsVmFromSnapshot(DependencyFetchTarget.GlobalInstance, _settingsVm);

                            // The flag is cleared before ToggleIsBusy and the local copy set false
                            // so that finally does not repeat this reset.
                            isBusy = _settingsVm.IsBusy = false;
                            _settingsVm.ToggleIsBusy();

                            await Application.Current.MainPage.DisplayAlert(Strings.Error, ex.Message, Strings.Ok);

                            DependencyService.Get<IBaseView>(DependencyFetchTarget.NewInstance).RemoveAllAlerts();

                            CrashHandling.RecordException(ex);
                        }
                    }
                    finally
                    {
                        // Runs only when an exception escaped after busy was raised and was not
                        // already handled; the IsBusyRunningOther branch leaves isBusy true, so
                        // busy is reset here in that case.
                        if (isBusy)
                        {
                            _settingsVm.IsBusy = false;
                            _settingsVm.ToggleIsBusy();
                        }
                    }
                }
            }
            catch (CountryNotFoundException ex)
            {
                // Also covers CountryNotFoundException raised during field validation, before busy
                // was set; IsBusy is cleared here because no finally runs at this level.
                await ProgressIndicatorHelper.RestoreSettingsVmFromSnapshot(DependencyFetchTarget.GlobalInstance, _settingsVm);
                _settingsVm.IsBusy = false;
                CrashHandling.RecordException(ex);
            }
            catch (Exception ex)
            {
                if (ex.Message == ErrorMessages.IsBusyRunningOther)
                {
                    ToastMessageHelper.ShortMessage(ErrorMessages.IsBusyRunningOther);
                }
                else
                {
                    await DependencyService.Get<IBaseView>(DependencyFetchTarget.NewInstance).DisplayErrorDisplayAlert(ex.Message);
                    DependencyService.Get<IBaseView>(DependencyFetchTarget.NewInstance).RemoveAllAlerts();
                }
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
                    _settingsVm.UpdateCulture(_settingsVm.UiLanguageChoices[settingsPickerUiLanguage.SelectedIndex]);
                }
                else
                {
                    // The index must n't be possible, but update the culture to default.
                    _settingsVm.UpdateCulture(UiLanguageEnum.English.GetStringValueFromAttribute());
                    // Setting SelectedIndex raises this handler again, this time taking the first
                    // branch with index 0.
                    settingsPickerUiLanguage.SelectedIndex = 0;

                    _settingsVm.Log.Info("Error when changing UI language in settings");
                }
            }
            catch (Exception ex)
            {
                Application.Current.MainPage.DisplayAlert(Strings.Error, ex.Message, Strings.Ok);
                CrashHandling.RecordException(ex);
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
                    _settingsVm.IntEnum = settingsPickerUnit.SelectedIndex;
                    // The unit is stored as the picker item's text; the update handler later
                    // parses that text back with Enum.TryParse, so item texts must match
                    // MeasurementUnitEnum names.
                    Preferences.Set(ConstantsPreferences.MeasurementUnit, settingsPickerUnit.SelectedItem.ToString());
                }
                else
                {
                    // The index must n't be possible, but update the measurement unit to default (Metric).
                    _settingsVm.IntEnum = 0;
                    // This re-raises the handler with index 0, and SelectedItem below relies on
                    // the index having been set first.
                    settingsPickerUnit.SelectedIndex = 0;

                    Preferences.Set(ConstantsPreferences.MeasurementUnit, settingsPickerUnit.SelectedItem.ToString());
                    _settingsVm.Log.Info("Error when changing unit settings");
                }

                _settingsVm.ToggleNoMeasurementUnitChoice();
            }
            catch (Exception ex)
            {
                Application.Current.MainPage.DisplayAlert(Strings.Error, ex.Message, Strings.Ok);
                CrashHandling.RecordException(ex);
            }
        }
        #endregion Methods - events
    }
}
