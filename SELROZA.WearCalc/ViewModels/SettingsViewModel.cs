/*
 * Keeps an editable copy of the current user for the registration and settings pages, and runs the
 * user's life cycle through UserMessenger messages. Requests go out to UserClient through Call,
 * which sets IsBusy. Answers come back as response messages whose handlers pass the returned user
 * to SetUser (LocalState, device storage, fresh edit copy) and then send the NavigationMessenger
 * message for the next page. Registration first asks whether the address exists, then registers
 * either a new user or the known one under its LongId. Email verification is a timer poll, kept to
 * the latest start by a counter and a flag.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SELROZA.WearCalc.BL;
using SELROZA.WearCalc.Clients;
using SELROZA.WearCalc.Dependency;
using SELROZA.WearCalc.Extensions;
using SELROZA.WearCalc.Messengers;
using SELROZA.WearCalc.Models;
using SELROZA.WearCalc.SharedState;
using SELROZA.WearCalc.Translations;
using SELROZA.WearCalc.WearCalc.BL;
using Xamarin.Forms;

namespace SELROZA.WearCalc.ViewModels
{
    /// <summary>
    /// The user view model (resource UserVm): the user being registered or edited, the settings
    /// choices, and the user messages: loading, registering, verifying and updating the user.
    /// </summary>
    public class SettingsViewModel : BaseViewModel
    {
        /// <summary>
        /// The cultures that have resources, listed by their names in the language picker.
        /// </summary>
        private static readonly string[] UiCultures = { "en" };

        /// <summary>
        /// The copy the pages bind to; it differs from LocalState's user until an answer passes
        /// through SetUser. It starts as an empty User so that the first UpdateCurrentUser with no
        /// stored user can read its unit and approval dates.
        /// </summary>
        private User currentUser = new User();
        private bool isBusy;
        /// <summary>
        /// Filled from the platform's ILocalize on the first read of Countries and reused
        /// afterwards.
        /// </summary>
        private List<KeyValuePair<string, string>> countries;

        /// <summary>
        /// Counts the verification polls started, so a stopped poll does not run on.
        /// </summary>
        private int verifyPoll;
        /// <summary>
        /// True while a poll should go on; the stop message or the first verified answer clears it.
        /// </summary>
        private bool verifying;

        public SettingsViewModel()
        {
            Subscribe(UserMessenger.UserMessages.APP_LOADING_INITIALIZE_USER_DATA, () =>
            {
                LocalState.Instance.CurrentUser = DeviceStore.LoadUser();
                // UpdateCurrentUser copes with a null user from the store by building a new one
                // that keeps the culture, unit and approval dates.
                UpdateCurrentUser();
                UserMessenger.Instance.Send(UserMessenger.UserMessages.USERVM_TO_APPINITIALIZEVM_USER_FROM_DEVICE_STORE, LocalState.Instance.CurrentUser);
            });
            // Item1 is the marketing choice; Item2 is not read here. The dates go on the edit copy
            // only, which the register calls then send.
            UserMessenger.Subscribe<Tuple<bool, bool>>(this, UserMessenger.UserMessages.USER_APPROVED_TERMS_AND_CONDITIONS_AND_MARKETING, approval =>
            {
                CurrentUser.TermsApprovedDate = DateTime.UtcNow;
                // A declined marketing choice stores null, not a date.
                CurrentUser.MarketingApprovedDate = approval.Item1 ? DateTime.UtcNow : (DateTime?)null;
            });
            Subscribe(UserMessenger.UserMessages.USER_APPROVED_UPDATED_TERMS_AND_CONDITIONS, () =>
            {
                // Updated terms change the stored user itself and save it to the device; no
                // back-end call is made for them.
                LocalState.Instance.CurrentUser.TermsApprovedDate = DateTime.UtcNow;
                CalculationLogic.SaveUserToDeviceStorage(LocalState.Instance.CurrentUser);
            });

            // Registration: an address the back end knows gets a new registration of that user.
            Subscribe(UserMessenger.UserMessages.CHECK_IF_EMAIL_ALREADY_EXISTS_IN_BACKEND, () => Call(UserClient.Instance.UserExists(CurrentUser.Email)));
            // A null answer means the address is unknown, so a new user is registered. Otherwise
            // the known user's LongId goes on the edit copy first: for example, an answer with
            // LongId 42 makes REGISTER_EXISTING_USER send the copy with LongId 42.
            UserMessenger.Subscribe<User>(this, UserMessenger.UserMessages.USERCLIENT_RESPONSE_USER_EXISTS_IN_BACKEND, existing =>
            {
                if (existing == null)
                {
                    UserMessenger.Instance.Send(UserMessenger.UserMessages.REGISTER_NEW_USER);
                }
                else
                {
                    CurrentUser.LongId = existing.LongId;
                    UserMessenger.Instance.Send(UserMessenger.UserMessages.REGISTER_EXISTING_USER);
                }
            });
            Subscribe(UserMessenger.UserMessages.REGISTER_NEW_USER, () => Call(UserClient.Instance.RegisterUser(CurrentUser)));
            Subscribe(UserMessenger.UserMessages.REGISTER_EXISTING_USER, () => Call(UserClient.Instance.RegisterExistingUser(CurrentUser)));
            // Both register answers store the returned user, which clears IsBusy, before asking
            // for the verification page.
            UserMessenger.Subscribe<User>(this, UserMessenger.UserMessages.USERCLIENT_RESPONSE_REGISTERED_USER, user =>
            {
                SetUser(user);
                NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_NewUserMustVerifyHisEmail);
            });
            UserMessenger.Subscribe<User>(this, UserMessenger.UserMessages.USERCLIENT_RESPONSE_EXISTING_USER_REGISTER_ID, user =>
            {
                SetUser(user);
                NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_ExistingUserMustVerifyHisEmail);
            });
            UserMessenger.Subscribe<User>(this, UserMessenger.UserMessages.USERCLIENT_RESPONSE_VERIFY_USER, user =>
            {
                // A null answer changes nothing, and IsBusy is left as it was.
                if (user != null)
                {
                    SetUser(user);
                }
            });

            // Verification: the back end is asked every EmailVerificationCheckIntervalSeconds.
            Subscribe(UserMessenger.UserMessages.CONTINOUS_VERIFY_USER_EMAIL_START, StartVerifyPoll);
            Subscribe(UserMessenger.UserMessages.CONTINOUS_VERIFY_USER_EMAIL_STOP, () => verifying = false);
            UserMessenger.Subscribe<bool>(this, UserMessenger.UserMessages.USERCLIENT_RESPONSE_EMAIL_VERIFIED, verified =>
            {
                // Checking and clearing verifying here means a late answer from a stopped poll, or
                // a second answer after success, does nothing.
                if (verified && verifying)
                {
                    verifying = false;
                    // The flag is set on LocalState's user before SetUser, so the saved user and
                    // the new edit copy both carry it.
                    LocalState.Instance.CurrentUser.EmailVerified = true;
                    SetUser(LocalState.Instance.CurrentUser);
                    NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_UserIsUpdatedAndEmailIsVerified);
                }
            });
            Subscribe(UserMessenger.UserMessages.RESEND_EMAIL, () => Call(UserClient.Instance.ReSendRegEmail(LocalState.Instance.CurrentUser)));
            UserMessenger.Subscribe<bool>(this, UserMessenger.UserMessages.RESEND_EMAIL_RESPONSE, sent =>
            {
                // Unlike the other answers, this one clears IsBusy itself, since no user is stored
                // through SetUser.
                IsBusy = false;
                if (sent)
                {
                    Toaster.LongMessage(Translator.Instance.Translate("RegisterEmailSentToasterMsg"));
                }
            });

            // Settings: the edited user is sent, and the answer stored.
            Subscribe(UserMessenger.UserMessages.UPDATE_USER, () => Call(UserClient.Instance.UpdateUser(CurrentUser)));
            UserMessenger.Subscribe<User>(this, UserMessenger.UserMessages.USERCLIENT_RESPONSE_UPDATED_USER, OnUserUpdated);
            // OnUserUpdated sends this message when the unit has changed; the conversion itself is
            // done by CalculationLogic.
            Subscribe(UserMessenger.UserMessages.UPDATE_USER_SELECTED_UNIT, CalculationLogic.UpdateMeasurementUnitChange);

            UserMessenger.Subscribe<string>(this, UserMessenger.UserMessages.USERCLIENT_RESPONSE_ERROR, message =>
            {
                // Any client error ends the busy state, whichever call was running, and shows the
                // message in an alert on the current page.
                IsBusy = false;
                App.Navigation.CurrentPage.DisplayAlert(Translator.Instance.Translate("ErrorMessagePopUpTitle"), message, Translator.Instance.Translate("ErrorMessageGoBackAndTryAgain"));
            });
        }

        public User CurrentUser
        {
            get { return currentUser; }
            set { currentUser = value; OnPropertyChanged(); }
        }

        public bool IsBusy
        {
            get { return isBusy; }
            set { isBusy = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// A single choice whose index matches UiCultures: index 0 is "en".
        /// </summary>
        public List<string> UILanguageChoices { get; } = new List<string> { Translator.Instance.Translate("LanguageEnglish") };

        /// <summary>
        /// The language in use; a language without resources shows as the first choice.
        /// </summary>
        public int UILanguageIndex => Math.Max(0, Array.IndexOf(UiCultures, Translator.Instance.ci.TwoLetterISOLanguageName));

        /// <summary>
        /// Listed as Metric, then Imperial.
        /// </summary>
        public List<string> UnitChoices { get; } = new List<string>
        {
            DropDownListValues.MeasurementUnitsEnumIndexToString((int)Unit.Metric),
            DropDownListValues.MeasurementUnitsEnumIndexToString((int)Unit.Imperial)
        };

        /// <summary>
        /// The country names of the registration page's picker.
        /// </summary>
        public List<string> Countries => (countries = countries ?? DependencyService.Get<ILocalize>().GetAllCountries()).Select(c => c.Value).ToList();

        public int CountryIndex
        {
            // IndexOf gives -1 when the user has no country or one not in the list.
            get { return Countries.IndexOf(CurrentUser.Country); }
            // A negative index clears the country to null; any other index stores that name, so
            // index 3 stores Countries[3]. An index past the end throws.
            set { CurrentUser.Country = value < 0 ? null : Countries[value]; }
        }

        public void ToggleIsBusy()
        {
            IsBusy = !IsBusy;
        }

        /// <summary>
        /// Sets the translators' culture and the platform locale to the chosen language.
        /// </summary>
        public void UpdateCulture(string language)
        {
            // The language must be one of UILanguageChoices. IndexOf gives -1 for any other text,
            // and UiCultures[-1] then throws IndexOutOfRangeException. For example, the translated
            // English entry gives index 0, which gives the culture "en".
            var culture = new CultureInfo(UiCultures[UILanguageChoices.IndexOf(language)]);
            Translator.Instance.ci = culture;
            DependencyService.Get<ILocalize>().SetLocale(culture);
            // Only the edit copy gets the culture name; it reaches the back end with the next
            // update.
            CurrentUser.Culture = culture.Name;
        }

        /// <summary>
        /// Edits start from a copy of the current user, so leaving without Update changes nothing.
        /// </summary>
        public void UpdateCurrentUser()
        {
            var user = LocalState.Instance.CurrentUser;
            // With no user, the unit and approval dates of the previous edit copy are carried
            // over, so choices made before registration survive. Otherwise a JSON round trip gives
            // a separate copy, so edits do not touch LocalState's user.
            CurrentUser = user == null
                ? new User { Culture = Translator.Instance.ci.Name, SelectedUnit = CurrentUser.SelectedUnit, TermsApprovedDate = CurrentUser.TermsApprovedDate, MarketingApprovedDate = CurrentUser.MarketingApprovedDate }
                : Newtonsoft.Json.JsonConvert.DeserializeObject<User>(Newtonsoft.Json.JsonConvert.SerializeObject(user));
            // CountryIndex is derived from CurrentUser and has no setter call of its own here, so
            // its change is raised separately.
            OnPropertyChanged(nameof(CountryIndex));
        }

        private void Subscribe(UserMessenger.UserMessages message, Action callback)
        {
            UserMessenger.Subscribe(this, message, callback);
        }

        /// <summary>
        /// Busy while a client call runs; its answer comes as a message, which clears it. A call
        /// that sent nothing (offline, failed) clears it here.
        /// </summary>
        private async void Call(System.Threading.Tasks.Task<bool> clientCall)
        {
            IsBusy = true;
            if (!await clientCall)
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// The user becomes the current one, is stored on the device and is the one edited next.
        /// </summary>
        private void SetUser(User user)
        {
            // LocalState is set first because UpdateCurrentUser copies the edit user from it; in
            // the other order, the copy would be of the old user.
            LocalState.Instance.CurrentUser = user;
            CalculationLogic.SaveUserToDeviceStorage(user);
            UpdateCurrentUser();
            IsBusy = false;
        }

        private void StartVerifyPoll()
        {
            // Each start takes a new number. A timer whose number is no longer the latest stops at
            // its next tick. For example, start (poll 1), stop, then start again (poll 2) within
            // one interval: poll 1's tick sees 1 != 2, so its timer ends, while poll 2 goes on.
            var poll = ++verifyPoll;
            verifying = true;
            // The callback first runs after one interval and repeats for as long as it returns
            // true.
            Device.StartTimer(TimeSpan.FromSeconds(Configuration.AppConfig.Instance.EmailVerificationCheckIntervalSeconds), () =>
            {
                if (verifying && poll == verifyPoll)
                {
                    // The call's result is not awaited, so the timer keeps its interval whatever
                    // the call does.
                    UserClient.Instance.CheckEmailVerified(LocalState.Instance.CurrentUser);
                }
                return verifying && poll == verifyPoll;
            });
        }

        /// <summary>
        /// A changed address must be verified again; a changed unit converts the open
        /// calculation.
        /// </summary>
        private async void OnUserUpdated(User user)
        {
            // Read before SetUser replaces LocalState's user, so the comparisons below see the old
            // values.
            var previous = LocalState.Instance.CurrentUser;
            SetUser(user);
            if (previous.SelectedUnit != user.SelectedUnit)
            {
                // Sent after SetUser, by which time the new unit is already in LocalState and on
                // the device.
                UserMessenger.Instance.Send(UserMessenger.UserMessages.UPDATE_USER_SELECTED_UNIT);
            }
            // The comparison ignores letter case, so changing only the case of the address counts
            // as unchanged and needs no new verification.
            if (!string.Equals(previous.Email, user.Email, StringComparison.OrdinalIgnoreCase))
            {
                await UserClient.Instance.ReSendChangedEmailVerificationEmail(user);
                NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_ExistingUserMustVerifyHisEmail);
            }
            else
            {
                // The alert is awaited, so the settings page closes only after the user dismisses
                // it.
                await App.Navigation.CurrentPage.DisplayAlert(Translator.Instance.Translate("Success"), Translator.Instance.Translate("AlertUserUpdateSuccessful"), Translator.Instance.Translate("Ok"));
                NavigationMessenger.Instance.Send(NavigationMessenger.NavigationMessages.NAVIGATE_After_SettingsUpdate);
            }
        }
    }
}
