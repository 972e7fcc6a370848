/*
 * Three comparison kinds numbered 0 to 2, matching the values of the result DTO's enum.
 */
namespace SELROZA.WearCalc.WearCalc.Data
{
    public enum WearCalcComparisonType
    {
        ServiceLife = 0,
        Thickness,
        CombinedServiceLifeAndThickness
    }
}
