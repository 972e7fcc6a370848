/*
 * Ten steel grades numbered 0 to 9 by position. Adding new grades at the end keeps the existing
 * numbers stable.
 */
namespace SELROZA.WearCalc.WearCalc.Data
{
    public enum WearCalcSteelType
    {
        Mild_Steel = 0,
        Strenx_700,
        Hardox_HiTuf,
        Hardox_400,
        Hardox_450,
        Hardox_500,
        Hardox_550,
        Hardox_600,
        Hardox_Extreme,
        Duroxite_100
    }
}
