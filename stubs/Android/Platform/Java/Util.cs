// Stands in for Java.Util.Locale of Xamarin.Android, backed by .NET's culture data.
using System;
using System.Globalization;
using System.Linq;

namespace Java.Util
{
    /// <summary>
    /// A language and country pair, as java.util.Locale.
    /// </summary>
    public sealed class Locale : Java.Lang.Object
    {
        private static Locale s_default = FromCulture(CultureInfo.CurrentCulture);

        public Locale(string language) : this(language, string.Empty)
        {
        }

        public Locale(string language, string country)
        {
            Language = (language ?? string.Empty).ToLowerInvariant();
            Country = (country ?? string.Empty).ToUpperInvariant();
        }

        /// <summary>
        /// The phone's locale: the process culture when it names a country, else en_US.
        /// </summary>
        public static Locale Default
        {
            get { return s_default; }
            set { s_default = value ?? throw new ArgumentNullException(nameof(value)); }
        }

        public string Language { get; }

        public string Country { get; }

        /// <summary>
        /// The country's name, or the code when the name is unknown.
        /// </summary>
        public string DisplayCountry
        {
            get
            {
                // Always the English name from .NET region data, whereas Java gives the name in
                // the language of the default locale.
                if (Country.Length == 0)
                {
                    return string.Empty;
                }
                try
                {
                    return new RegionInfo(Country).EnglishName;
                }
                catch (ArgumentException)
                {
                    return Country;
                }
            }
        }

        public string DisplayLanguage
        {
            get
            {
                // Always the English name from .NET culture data, not the name in the default
                // locale's language as Java gives it.
                try
                {
                    return new CultureInfo(Language).EnglishName;
                }
                catch (CultureNotFoundException)
                {
                    return Language;
                }
            }
        }

        /// <summary>
        /// The two-letter codes of all countries that the culture data knows.
        /// </summary>
        public static string[] GetISOCountries()
        {
            // Lists only the countries that .NET's specific cultures name, so the set can be
            // shorter than Java's ISO 3166 list.
            return CultureInfo.GetCultures(CultureTypes.SpecificCultures)
                .Select(c => TryRegion(c.Name))
                .Where(r => r != null && r.TwoLetterISORegionName.Length == 2 && r.TwoLetterISORegionName.All(char.IsLetter))
                .Select(r => r.TwoLetterISORegionName.ToUpperInvariant())
                .Distinct()
                .OrderBy(code => code, StringComparer.Ordinal)
                .ToArray();
        }

        public override string ToString()
        {
            return Country.Length == 0 ? Language : Language + "_" + Country;
        }

        private static RegionInfo TryRegion(string name)
        {
            try
            {
                return new RegionInfo(name);
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        private static Locale FromCulture(CultureInfo culture)
        {
            RegionInfo region = culture.IsNeutralCulture || culture.Name.Length == 0 ? null : TryRegion(culture.Name);
            return region == null
                ? new Locale("en", "US")
                : new Locale(culture.TwoLetterISOLanguageName, region.TwoLetterISORegionName);
        }
    }
}
