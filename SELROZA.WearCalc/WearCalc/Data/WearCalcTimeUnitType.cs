/*
 * Time units ordered from shortest to longest, numbered 0 (Hours) to 3 (Years).
 */
namespace SELROZA.WearCalc.WearCalc.Data
{
    public enum WearCalcTimeUnitType
    {
        Hours = 0,
        Days,
        Months,
        Years,
    }
}
