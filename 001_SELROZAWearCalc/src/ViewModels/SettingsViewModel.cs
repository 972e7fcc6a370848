using System.Collections.Generic;
using System.Globalization;
using SELROZA.WearCalc.Dependency;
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

        private User currentUser = new User();
        private bool isBusy;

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

        public List<string> UILanguageChoices { get; } = new List<string> { Translator.Instance.Translate("LanguageEnglish") };

        public int UILanguageIndex
        {
            get { return System.Array.IndexOf(UiCultures, Translator.Instance.ci.TwoLetterISOLanguageName) < 0 ? 0 : System.Array.IndexOf(UiCultures, Translator.Instance.ci.TwoLetterISOLanguageName); }
            set { }
        }

        public List<string> UnitChoices { get; } = new List<string>
        {
            DropDownListValues.MeasurementUnitsEnumIndexToString((int)Unit.Metric),
            DropDownListValues.MeasurementUnitsEnumIndexToString((int)Unit.Imperial)
        };

        public void ToggleIsBusy()
        {
            IsBusy = !IsBusy;
        }

        /// <summary>
        /// Sets the translators' culture and the platform locale to the chosen language.
        /// </summary>
        public void UpdateCulture(string language)
        {
            var culture = new CultureInfo(UiCultures[UILanguageChoices.IndexOf(language)]);
            Translator.Instance.ci = culture;
            DependencyService.Get<ILocalize>().SetLocale(culture);
            CurrentUser.Culture = culture.Name;
        }

        /// <summary>
        /// Edits start from a copy of the current user, so leaving without Update changes nothing.
        /// </summary>
        public void UpdateCurrentUser()
        {
            var user = LocalState.Instance.CurrentUser;
            CurrentUser = user == null ? new User() : Newtonsoft.Json.JsonConvert.DeserializeObject<User>(Newtonsoft.Json.JsonConvert.SerializeObject(user));
        }
    }
}
