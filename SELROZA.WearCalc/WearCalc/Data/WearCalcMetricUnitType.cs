/*
 * Unit kinds with the same numbers as Unit: Metric is 0 and Imperial is 1.
 */
namespace SELROZA.WearCalc.WearCalc.Data
{
    public enum WearCalcMetricUnitType
    {
        Metric = 0,
        Imperial
    }
}
