using System.Globalization;
using System.Reflection;
using System.Resources;

namespace SELROZA.WearCalc.Translations
{
    /// <summary>
    /// Looks up the app's texts in Resx/AppResources for the current culture ci. A missing key
    /// returns the key itself.
    /// </summary>
    public class Translator
    {
        public static Translator Instance { get; } = new Translator();

        private readonly ResourceManager resourceManager = new ResourceManager("SELROZA.WearCalc.Resx.AppResources", typeof(Translator).GetTypeInfo().Assembly);

        /// <summary>
        /// The culture of every lookup, shared with TranslatorWearCalc.
        /// </summary>
        public CultureInfo ci { get; set; } = CultureInfo.CurrentUICulture;

        private Translator()
        {
        }

        public string Translate(string key)
        {
            return resourceManager.GetString(key, ci) ?? key;
        }
    }
}
