/*
 * Measurement units: Metric is 0 and Imperial is 1. CalculationLogic.GetRevertUnit switches
 * between them.
 */
namespace SELROZA.WearCalc.Models
{
    public enum Unit
    {
        Metric = 0,
        Imperial
    }
}
