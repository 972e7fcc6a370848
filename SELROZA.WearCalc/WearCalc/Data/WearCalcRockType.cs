/*
 * Materials for the calculation, 23 members listed alphabetically and numbered 0 to 22 by
 * position. Inserting a member anywhere but the end shifts every later value. Any code that stores
 * or sends these as numbers would then read a different material, so new entries belong at the
 * end.
 */
namespace SELROZA.WearCalc.WearCalc.Data
{
    public enum WearCalcRockType
    {
        Basalt = 0,
        Clinker,
        Coal_with_dirtband_of_clay_OPENBRACKETfeldsparCLOSEBRACKET,
        Coal_with_dirtband_of_sandstone_OPENBRACKETquartz_richCLOSEBRACKET,
        Coke,
        Copper_ore_OPENBRACKETamphiboleLINEplagioclaseLINEfeldsparCLOSEBRACKET,
        Copper_ore_OPENBRACKETquartz_richCLOSEBRACKET,
        Diabase,
        Diamond_ore,
        Gabbro,
        Glass_OPENBRACKETcrushedCLOSEBRACKET,
        Gold_ore,
        Gold_ore_OPENBRACKETquartz_richCLOSEBRACKET,
        Granite,
        House_waste_OPENBRACKEThigh_metal_contentCLOSEBRACKET,
        House_waste_OPENBRACKETlow_metal_contentCLOSEBRACKET,
        Iron_ore_LINE_Hematite_OPENBRACKEThigh_quartzCLOSEBRACKET,
        Iron_ore_LINE_Hematite_OPENBRACKETlow_quartzCLOSEBRACKET,
        Iron_ore_LINE_Magnetite_OPENBRACKEThigh_quartzCLOSEBRACKET,
        Iron_ore_LINE_Magnetite_OPENBRACKETlow_quartzCLOSEBRACKET,
        Limestone,
        Limestone_OPENBRACKETdirtyCLOSEBRACKET,
        Sand
    }
}
