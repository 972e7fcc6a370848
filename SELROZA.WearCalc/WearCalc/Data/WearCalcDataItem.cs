/*
 * One row of the wear table, giving a wear value for a rock and steel pair.
 */
namespace SELROZA.WearCalc.WearCalc.Data
{
    public class WearCalcDataItem
    {
        public WearCalcRockType RockType { get; set; }
        public WearCalcSteelType SteelType { get; set; }

        public double Value { get; set; }
    }
}
