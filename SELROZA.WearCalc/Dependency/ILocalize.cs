/*
 * Lets shared code get the current culture, time zone and a list of countries, and set the locale,
 * through one interface.
 */
using System.Collections.Generic;
using System.Globalization;

namespace SELROZA.WearCalc.Dependency
{
    public interface ILocalize
    {
        CultureInfo GetCurrentCultureInfo();
        System.TimeZoneInfo GetCurrentTimeZoneInfo();
        List<KeyValuePair<string, string>> GetAllCountries();
        void SetLocale(CultureInfo ci);
    }
}
