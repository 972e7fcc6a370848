/*
 * Comparison kinds for results, using the same names and numbers 0 to 2 as WearCalcComparisonType.
 */
namespace SELROZA.WearCalc.WearCalc.DTO
{
    public enum WearCalcResultDTOComparisonType
    {
        ServiceLife = 0,
        Thickness,
        CombinedServiceLifeAndThickness,
    }
}
