using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using SELROZA.WearCalc.Android.Dependency;
using SELROZA.WearCalc.Dependency;
using Xamarin.Forms;

[assembly: Dependency(typeof(Localize))]

namespace SELROZA.WearCalc.Android.Dependency
{
    /// <summary>
    /// Culture, time zone and country list of the phone, from the Android locale.
    /// </summary>
    public class Localize : ILocalize
    {
        /// <summary>
        /// The .NET culture of the phone's locale; its language alone when .NET lacks the pair,
        /// and English when it lacks both.
        /// </summary>
        public CultureInfo GetCurrentCultureInfo()
        {
            var androidLocale = Java.Util.Locale.Default;
            var netLanguage = androidLocale.ToString().Replace("_", "-");
            try
            {
                return new CultureInfo(netLanguage);
            }
            catch (CultureNotFoundException)
            {
                try
                {
                    return new CultureInfo(androidLocale.Language);
                }
                catch (CultureNotFoundException)
                {
                    return new CultureInfo("en");
                }
            }
        }

        public TimeZoneInfo GetCurrentTimeZoneInfo()
        {
            return TimeZoneInfo.Local;
        }

        /// <summary>
        /// ISO country codes with their display names, sorted by name.
        /// </summary>
        public List<KeyValuePair<string, string>> GetAllCountries()
        {
            return Java.Util.Locale.GetISOCountries()
                .Select(code => new KeyValuePair<string, string>(code, new Java.Util.Locale(string.Empty, code).DisplayCountry))
                .OrderBy(country => country.Value, StringComparer.CurrentCulture)
                .ToList();
        }

        public void SetLocale(CultureInfo ci)
        {
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
            CultureInfo.DefaultThreadCurrentCulture = ci;
            CultureInfo.DefaultThreadCurrentUICulture = ci;
        }
    }
}
