namespace SELROZA.WearCalc.Translations
{
    /// <summary>
    /// Looks up the calculator's texts in Resx/WearCalc, in the culture the Translator uses.
    /// </summary>
    public class TranslatorWearCalc
    {
        public static TranslatorWearCalc Instance { get; } = new TranslatorWearCalc();

        private TranslatorWearCalc()
        {
        }

        public string Translate(string key)
        {
            return Resx.WearCalc.ResourceManager.GetString(key, Translator.Instance.ci) ?? key;
        }
    }
}
