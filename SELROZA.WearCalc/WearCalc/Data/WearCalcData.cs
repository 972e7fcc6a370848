/*
 * Builds two fixed tables of numbers from literals in code, with no files or other input. The
 * first is a list of 230 entries, each pairing a rock type with a steel type and a number. The
 * second is a set of default, minimum and maximum values for the service-life and thickness input
 * groups. The constructor fills both getter-only properties by calling two static loaders. One
 * shared object is created during type initialization and reached through Instance; constructing
 * another instance builds a separate copy with the same contents. No call order is needed beyond
 * reaching Instance or the constructor.
 */
using System.Collections.Generic;

namespace SELROZA.WearCalc.WearCalc.Data
{
    /// <summary>
    /// Keeps no other state than the two properties set in the constructor, so an instance's
    /// contents depend only on the literals in the loaders below.
    /// </summary>
    public class WearCalcData
    {
        /// <summary>
        /// Filled once by LoadData with 23 rock blocks of ten entries each, so every rock/steel
        /// pair appears exactly once and a search matching both fields finds at most one entry. The
        /// missing setter only stops the property being reassigned; the List it returns still
        /// accepts Add, Remove and edits, and because Instance hands the same object to every
        /// caller, such a change is seen by every other reader.
        /// </summary>
        public List<WearCalcDataItem> CalculationData { get; }
        /// <summary>
        /// Built by LoadDefaultValuesData and, like the list, created fresh for each instance and
        /// not replaced after the constructor returns.
        /// </summary>
        public WearCalcDefaultValues DefaultValues { get; }

        /// <summary>
        /// The two loaders share no state and read nothing from this object, so their order here
        /// does not affect the result. Every call allocates new objects, so two instances never
        /// share a list or a default-value set.
        /// </summary>
        public WearCalcData()
        {
            CalculationData = LoadData();
            DefaultValues = LoadDefaultValuesData();
        }

        /// <summary>
        /// The static initializer runs during type initialization, which the runtime does once per
        /// type, so every access returns the same object. The constructor it calls uses only static
        /// methods that build from literals, so it does not depend on any other static member being
        /// initialized first.
        /// </summary>
        static public WearCalcData Instance { get; } = new WearCalcData();

        /// <summary>
        /// Adds rows block by block, one block per rock type. Inside every block the steel types
        /// come in the same order: Mild_Steel, Strenx_700, Hardox_HiTuf, Hardox_400, Hardox_450,
        /// Hardox_500, Hardox_550, Hardox_600, Hardox_Extreme, Duroxite_100. Along that order Value
        /// rises strictly in every block. It starts at 1 for Mild_Steel and ends at Duroxite_100
        /// with a number from 14.5 (Coke) to 17.5. A steel type added later needs one row in each
        /// of the 23 blocks; without one, that rock/steel pair simply has no entry here.
        /// </summary>
        private static List<WearCalcDataItem> LoadData()
        {
            // Starts at the default capacity and grows as the 230 Add calls fill it. The insertion
            // order, rock names in alphabetical order with the fixed steel order inside each, is
            // the order anyone enumerating CalculationData will see.
            List<WearCalcDataItem> list = new List<WearCalcDataItem>();

            // Basalt block. As in every block, the Mild_Steel row holds 1. Any other value in a
            // block therefore equals its ratio to that block's Mild_Steel value, for example
            // Hardox_450 here: 3.3 / 1 = 3.3.
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Basalt, SteelType = WearCalcSteelType.Mild_Steel, Value = 1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Basalt, SteelType = WearCalcSteelType.Strenx_700, Value = 1.4 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Basalt, SteelType = WearCalcSteelType.Hardox_HiTuf, Value = 1.9 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Basalt, SteelType = WearCalcSteelType.Hardox_400, Value = 2.4 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Basalt, SteelType = WearCalcSteelType.Hardox_450, Value = 3.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Basalt, SteelType = WearCalcSteelType.Hardox_500, Value = 4.7 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Basalt, SteelType = WearCalcSteelType.Hardox_550, Value = 6.1 });
            // Basalt's largest single step is here: Hardox_550 to Hardox_600 goes from 6.1 to
            // 11.7, an increase of 5.6. Every other step in this block is 1.4 or less, apart from
            // the next one, which is 4.4.
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Basalt, SteelType = WearCalcSteelType.Hardox_600, Value = 11.7 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Basalt, SteelType = WearCalcSteelType.Hardox_Extreme, Value = 16.1 });
            // 17.5 is the highest Duroxite_100 value in the table. Basalt, Clinker, Diabase,
            // Gabbro and Crushed glass all reach it; every other block ends lower.
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Basalt, SteelType = WearCalcSteelType.Duroxite_100, Value = 17.5 });

            // Clinker block. It rises faster at the low end than Basalt: Hardox_400 is already 5.6
            // against Basalt's 2.4. Its biggest step is Hardox_500 to Hardox_550, from 9.8 to 12.6
            // (+2.8). Its last two steps are both 1.4, ending at the same 17.5 as Basalt.
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Clinker, SteelType = WearCalcSteelType.Mild_Steel, Value = 1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Clinker, SteelType = WearCalcSteelType.Strenx_700, Value = 1.8 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Clinker, SteelType = WearCalcSteelType.Hardox_HiTuf, Value = 3.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Clinker, SteelType = WearCalcSteelType.Hardox_400, Value = 5.6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Clinker, SteelType = WearCalcSteelType.Hardox_450, Value = 7.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Clinker, SteelType = WearCalcSteelType.Hardox_500, Value = 9.8 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Clinker, SteelType = WearCalcSteelType.Hardox_550, Value = 12.6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Clinker, SteelType = WearCalcSteelType.Hardox_600, Value = 14.7 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Clinker, SteelType = WearCalcSteelType.Hardox_Extreme, Value = 16.1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Clinker, SteelType = WearCalcSteelType.Duroxite_100, Value = 17.5 });

            // Coal with a clay dirtband. The first steps are small (0.3, 0.3, 0.5), and the
            // largest is the last one, Hardox_Extreme 13.1 to Duroxite_100 17.3 (+4.2). The enum
            // member names are used exactly as declared, including their bracket wording.
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coal_with_dirtband_of_clay_OPENBRACKETfeldsparCLOSEBRACKET, SteelType = WearCalcSteelType.Mild_Steel, Value = 1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coal_with_dirtband_of_clay_OPENBRACKETfeldsparCLOSEBRACKET, SteelType = WearCalcSteelType.Strenx_700, Value = 1.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coal_with_dirtband_of_clay_OPENBRACKETfeldsparCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_HiTuf, Value = 1.6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coal_with_dirtband_of_clay_OPENBRACKETfeldsparCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_400, Value = 2.1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coal_with_dirtband_of_clay_OPENBRACKETfeldsparCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_450, Value = 3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coal_with_dirtband_of_clay_OPENBRACKETfeldsparCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_500, Value = 4.5 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coal_with_dirtband_of_clay_OPENBRACKETfeldsparCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_550, Value = 6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coal_with_dirtband_of_clay_OPENBRACKETfeldsparCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_600, Value = 9.8 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coal_with_dirtband_of_clay_OPENBRACKETfeldsparCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_Extreme, Value = 13.1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coal_with_dirtband_of_clay_OPENBRACKETfeldsparCLOSEBRACKET, SteelType = WearCalcSteelType.Duroxite_100, Value = 17.3 });

            // Coal with a sandstone dirtband. It tracks the clay-dirtband block closely up to
            // Hardox_500 (4.8 against 4.5). From there it climbs more slowly, reaching 10.7 at
            // Hardox_Extreme against 13.1. It then jumps by 6.3 to end at 17.
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coal_with_dirtband_of_sandstone_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Mild_Steel, Value = 1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coal_with_dirtband_of_sandstone_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Strenx_700, Value = 1.4 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coal_with_dirtband_of_sandstone_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_HiTuf, Value = 1.8 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coal_with_dirtband_of_sandstone_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_400, Value = 2.6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coal_with_dirtband_of_sandstone_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_450, Value = 3.5 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coal_with_dirtband_of_sandstone_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_500, Value = 4.8 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coal_with_dirtband_of_sandstone_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_550, Value = 6.6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coal_with_dirtband_of_sandstone_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_600, Value = 8.5 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coal_with_dirtband_of_sandstone_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_Extreme, Value = 10.7 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coal_with_dirtband_of_sandstone_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Duroxite_100, Value = 17 });

            // Coke block. It is the only block whose Duroxite_100 value, 14.5, stays below 16.4,
            // making it the lowest end value in the table. Its steps stay between 0.7 and 2.3,
            // with no single large jump at the end.
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coke, SteelType = WearCalcSteelType.Mild_Steel, Value = 1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coke, SteelType = WearCalcSteelType.Strenx_700, Value = 1.7 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coke, SteelType = WearCalcSteelType.Hardox_HiTuf, Value = 2.6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coke, SteelType = WearCalcSteelType.Hardox_400, Value = 4.6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coke, SteelType = WearCalcSteelType.Hardox_450, Value = 6.1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coke, SteelType = WearCalcSteelType.Hardox_500, Value = 8.1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coke, SteelType = WearCalcSteelType.Hardox_550, Value = 10.4 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coke, SteelType = WearCalcSteelType.Hardox_600, Value = 12.1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coke, SteelType = WearCalcSteelType.Hardox_Extreme, Value = 13.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Coke, SteelType = WearCalcSteelType.Duroxite_100, Value = 14.5 });

            // Copper ore, amphibole/plagioclase/feldspar block. Strenx_700 to Hardox_HiTuf moves
            // only 0.2 (1.5 to 1.7). The last step, Hardox_Extreme 12.2 to Duroxite_100 17.2, adds
            // 5.0.
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Copper_ore_OPENBRACKETamphiboleLINEplagioclaseLINEfeldsparCLOSEBRACKET, SteelType = WearCalcSteelType.Mild_Steel, Value = 1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Copper_ore_OPENBRACKETamphiboleLINEplagioclaseLINEfeldsparCLOSEBRACKET, SteelType = WearCalcSteelType.Strenx_700, Value = 1.5 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Copper_ore_OPENBRACKETamphiboleLINEplagioclaseLINEfeldsparCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_HiTuf, Value = 1.7 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Copper_ore_OPENBRACKETamphiboleLINEplagioclaseLINEfeldsparCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_400, Value = 2.4 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Copper_ore_OPENBRACKETamphiboleLINEplagioclaseLINEfeldsparCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_450, Value = 3.4 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Copper_ore_OPENBRACKETamphiboleLINEplagioclaseLINEfeldsparCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_500, Value = 5.1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Copper_ore_OPENBRACKETamphiboleLINEplagioclaseLINEfeldsparCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_550, Value = 6.8 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Copper_ore_OPENBRACKETamphiboleLINEplagioclaseLINEfeldsparCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_600, Value = 9.7 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Copper_ore_OPENBRACKETamphiboleLINEplagioclaseLINEfeldsparCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_Extreme, Value = 12.2 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Copper_ore_OPENBRACKETamphiboleLINEplagioclaseLINEfeldsparCLOSEBRACKET, SteelType = WearCalcSteelType.Duroxite_100, Value = 17.2 });

            // Quartz-rich copper ore block. It stays below the amphibole copper block from
            // Hardox_400 on, for example 3.8 against 5.1 at Hardox_500. It closes with a 7.0 jump,
            // from 10 to 17.
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Copper_ore_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Mild_Steel, Value = 1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Copper_ore_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Strenx_700, Value = 1.4 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Copper_ore_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_HiTuf, Value = 1.7 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Copper_ore_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_400, Value = 2.1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Copper_ore_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_450, Value = 2.7 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Copper_ore_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_500, Value = 3.8 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Copper_ore_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_550, Value = 5.1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Copper_ore_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_600, Value = 7.5 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Copper_ore_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_Extreme, Value = 10 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Copper_ore_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Duroxite_100, Value = 17 });

            // Diabase block. Its ten values match Basalt row for row (1, 1.4, 1.9, 2.4, 3.3, 4.7,
            // 6.1, 11.7, 16.1, 17.5). They are still separate rows, so editing one block's numbers
            // does not change the other's.
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Diabase, SteelType = WearCalcSteelType.Mild_Steel, Value = 1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Diabase, SteelType = WearCalcSteelType.Strenx_700, Value = 1.4 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Diabase, SteelType = WearCalcSteelType.Hardox_HiTuf, Value = 1.9 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Diabase, SteelType = WearCalcSteelType.Hardox_400, Value = 2.4 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Diabase, SteelType = WearCalcSteelType.Hardox_450, Value = 3.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Diabase, SteelType = WearCalcSteelType.Hardox_500, Value = 4.7 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Diabase, SteelType = WearCalcSteelType.Hardox_550, Value = 6.1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Diabase, SteelType = WearCalcSteelType.Hardox_600, Value = 11.7 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Diabase, SteelType = WearCalcSteelType.Hardox_Extreme, Value = 16.1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Diabase, SteelType = WearCalcSteelType.Duroxite_100, Value = 17.5 });

            // Diamond ore block. Its first two steps are 0.7 each (1 to 1.7 to 2.4), then only 0.4
            // to Hardox_400's 2.8. It ends with a 4.6 step, from 12.7 to 17.3.
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Diamond_ore, SteelType = WearCalcSteelType.Mild_Steel, Value = 1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Diamond_ore, SteelType = WearCalcSteelType.Strenx_700, Value = 1.7 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Diamond_ore, SteelType = WearCalcSteelType.Hardox_HiTuf, Value = 2.4 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Diamond_ore, SteelType = WearCalcSteelType.Hardox_400, Value = 2.8 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Diamond_ore, SteelType = WearCalcSteelType.Hardox_450, Value = 3.5 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Diamond_ore, SteelType = WearCalcSteelType.Hardox_500, Value = 4.7 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Diamond_ore, SteelType = WearCalcSteelType.Hardox_550, Value = 6.2 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Diamond_ore, SteelType = WearCalcSteelType.Hardox_600, Value = 9.7 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Diamond_ore, SteelType = WearCalcSteelType.Hardox_Extreme, Value = 12.7 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Diamond_ore, SteelType = WearCalcSteelType.Duroxite_100, Value = 17.3 });

            // Gabbro block. It is a third copy of the Basalt numbers, alongside Diabase, and kept
            // as its own ten rows like the others.
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gabbro, SteelType = WearCalcSteelType.Mild_Steel, Value = 1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gabbro, SteelType = WearCalcSteelType.Strenx_700, Value = 1.4 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gabbro, SteelType = WearCalcSteelType.Hardox_HiTuf, Value = 1.9 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gabbro, SteelType = WearCalcSteelType.Hardox_400, Value = 2.4 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gabbro, SteelType = WearCalcSteelType.Hardox_450, Value = 3.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gabbro, SteelType = WearCalcSteelType.Hardox_500, Value = 4.7 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gabbro, SteelType = WearCalcSteelType.Hardox_550, Value = 6.1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gabbro, SteelType = WearCalcSteelType.Hardox_600, Value = 11.7 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gabbro, SteelType = WearCalcSteelType.Hardox_Extreme, Value = 16.1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gabbro, SteelType = WearCalcSteelType.Duroxite_100, Value = 17.5 });

            // Crushed glass block. From Hardox_450 onward it matches Clinker exactly (7.3, 9.8,
            // 12.6, 14.7, 16.1, 17.5). Below that it differs: Strenx_700 is 1.5 against 1.8,
            // Hardox_HiTuf 2.8 against 3.3, and Hardox_400 4.4 against 5.6. Its largest step is
            // Hardox_400 to Hardox_450 (+2.9).
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Glass_OPENBRACKETcrushedCLOSEBRACKET, SteelType = WearCalcSteelType.Mild_Steel, Value = 1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Glass_OPENBRACKETcrushedCLOSEBRACKET, SteelType = WearCalcSteelType.Strenx_700, Value = 1.5 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Glass_OPENBRACKETcrushedCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_HiTuf, Value = 2.8 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Glass_OPENBRACKETcrushedCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_400, Value = 4.4 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Glass_OPENBRACKETcrushedCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_450, Value = 7.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Glass_OPENBRACKETcrushedCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_500, Value = 9.8 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Glass_OPENBRACKETcrushedCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_550, Value = 12.6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Glass_OPENBRACKETcrushedCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_600, Value = 14.7 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Glass_OPENBRACKETcrushedCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_Extreme, Value = 16.1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Glass_OPENBRACKETcrushedCLOSEBRACKET, SteelType = WearCalcSteelType.Duroxite_100, Value = 17.5 });

            // Gold ore block. Its first six values (1, 1.3, 1.6, 2, 2.6, 3.6) are the same as the
            // high-quartz hematite block further down. It ends with a 7.4 step, from 9.5 to 16.9.
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gold_ore, SteelType = WearCalcSteelType.Mild_Steel, Value = 1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gold_ore, SteelType = WearCalcSteelType.Strenx_700, Value = 1.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gold_ore, SteelType = WearCalcSteelType.Hardox_HiTuf, Value = 1.6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gold_ore, SteelType = WearCalcSteelType.Hardox_400, Value = 2 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gold_ore, SteelType = WearCalcSteelType.Hardox_450, Value = 2.6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gold_ore, SteelType = WearCalcSteelType.Hardox_500, Value = 3.6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gold_ore, SteelType = WearCalcSteelType.Hardox_550, Value = 5 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gold_ore, SteelType = WearCalcSteelType.Hardox_600, Value = 7.1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gold_ore, SteelType = WearCalcSteelType.Hardox_Extreme, Value = 9.5 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gold_ore, SteelType = WearCalcSteelType.Duroxite_100, Value = 16.9 });

            // Quartz-rich gold ore block. Values stay low up to Hardox_Extreme (8.3). The final
            // step to Duroxite_100 then adds 8.4, giving 16.7.
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gold_ore_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Mild_Steel, Value = 1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gold_ore_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Strenx_700, Value = 1.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gold_ore_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_HiTuf, Value = 1.6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gold_ore_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_400, Value = 1.9 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gold_ore_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_450, Value = 2.4 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gold_ore_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_500, Value = 3.2 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gold_ore_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_550, Value = 4.4 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gold_ore_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_600, Value = 6.1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gold_ore_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_Extreme, Value = 8.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Gold_ore_OPENBRACKETquartz_richCLOSEBRACKET, SteelType = WearCalcSteelType.Duroxite_100, Value = 16.7 });

            // Granite block. Steps grow from 0.3 to 2.6 through Hardox_600's 8.8. Hardox_Extreme
            // adds 2.5 to reach 11.3, and the last row adds 5.8 to end at 17.1.
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Granite, SteelType = WearCalcSteelType.Mild_Steel, Value = 1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Granite, SteelType = WearCalcSteelType.Strenx_700, Value = 1.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Granite, SteelType = WearCalcSteelType.Hardox_HiTuf, Value = 1.6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Granite, SteelType = WearCalcSteelType.Hardox_400, Value = 2.2 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Granite, SteelType = WearCalcSteelType.Hardox_450, Value = 3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Granite, SteelType = WearCalcSteelType.Hardox_500, Value = 4.6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Granite, SteelType = WearCalcSteelType.Hardox_550, Value = 6.2 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Granite, SteelType = WearCalcSteelType.Hardox_600, Value = 8.8 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Granite, SteelType = WearCalcSteelType.Hardox_Extreme, Value = 11.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Granite, SteelType = WearCalcSteelType.Duroxite_100, Value = 17.1 });

            // High-metal house waste block. Its Strenx_700 value of 1.9 is the highest Strenx_700
            // entry in the table. Its last step is only 3.2, from 13.8 to 17.
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.House_waste_OPENBRACKEThigh_metal_contentCLOSEBRACKET, SteelType = WearCalcSteelType.Mild_Steel, Value = 1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.House_waste_OPENBRACKEThigh_metal_contentCLOSEBRACKET, SteelType = WearCalcSteelType.Strenx_700, Value = 1.9 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.House_waste_OPENBRACKEThigh_metal_contentCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_HiTuf, Value = 3.2 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.House_waste_OPENBRACKEThigh_metal_contentCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_400, Value = 4.2 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.House_waste_OPENBRACKEThigh_metal_contentCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_450, Value = 5.7 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.House_waste_OPENBRACKEThigh_metal_contentCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_500, Value = 7.5 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.House_waste_OPENBRACKEThigh_metal_contentCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_550, Value = 9.9 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.House_waste_OPENBRACKEThigh_metal_contentCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_600, Value = 12 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.House_waste_OPENBRACKEThigh_metal_contentCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_Extreme, Value = 13.8 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.House_waste_OPENBRACKEThigh_metal_contentCLOSEBRACKET, SteelType = WearCalcSteelType.Duroxite_100, Value = 17 });

            // Low-metal house waste block. Every value from Strenx_700 through Hardox_Extreme is
            // lower than in the high-metal block, for example 3.7 against 4.2 at Hardox_400. Its
            // Duroxite_100 value of 17.2 is higher than that block's 17.
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.House_waste_OPENBRACKETlow_metal_contentCLOSEBRACKET, SteelType = WearCalcSteelType.Mild_Steel, Value = 1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.House_waste_OPENBRACKETlow_metal_contentCLOSEBRACKET, SteelType = WearCalcSteelType.Strenx_700, Value = 1.6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.House_waste_OPENBRACKETlow_metal_contentCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_HiTuf, Value = 2.6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.House_waste_OPENBRACKETlow_metal_contentCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_400, Value = 3.7 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.House_waste_OPENBRACKETlow_metal_contentCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_450, Value = 5.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.House_waste_OPENBRACKETlow_metal_contentCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_500, Value = 6.9 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.House_waste_OPENBRACKETlow_metal_contentCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_550, Value = 9.2 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.House_waste_OPENBRACKETlow_metal_contentCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_600, Value = 11.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.House_waste_OPENBRACKETlow_metal_contentCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_Extreme, Value = 13.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.House_waste_OPENBRACKETlow_metal_contentCLOSEBRACKET, SteelType = WearCalcSteelType.Duroxite_100, Value = 17.2 });

            // High-quartz hematite iron ore block. It matches Gold ore through Hardox_500, then
            // runs 4.9, 7.8 and 10.6 before a 6.4 jump to 17.
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Hematite_OPENBRACKEThigh_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Mild_Steel, Value = 1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Hematite_OPENBRACKEThigh_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Strenx_700, Value = 1.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Hematite_OPENBRACKEThigh_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_HiTuf, Value = 1.6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Hematite_OPENBRACKEThigh_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_400, Value = 2 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Hematite_OPENBRACKEThigh_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_450, Value = 2.6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Hematite_OPENBRACKEThigh_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_500, Value = 3.6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Hematite_OPENBRACKEThigh_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_550, Value = 4.9 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Hematite_OPENBRACKEThigh_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_600, Value = 7.8 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Hematite_OPENBRACKEThigh_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_Extreme, Value = 10.6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Hematite_OPENBRACKEThigh_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Duroxite_100, Value = 17 });

            // Low-quartz hematite block. It is at or above the high-quartz block from Hardox_400
            // on, for example 9.7 against 7.8 at Hardox_600. Its largest step is Hardox_550 5.6 to
            // Hardox_600 9.7 (+4.1).
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Hematite_OPENBRACKETlow_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Mild_Steel, Value = 1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Hematite_OPENBRACKETlow_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Strenx_700, Value = 1.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Hematite_OPENBRACKETlow_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_HiTuf, Value = 1.6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Hematite_OPENBRACKETlow_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_400, Value = 2.1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Hematite_OPENBRACKETlow_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_450, Value = 2.8 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Hematite_OPENBRACKETlow_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_500, Value = 4.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Hematite_OPENBRACKETlow_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_550, Value = 5.6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Hematite_OPENBRACKETlow_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_600, Value = 9.7 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Hematite_OPENBRACKETlow_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_Extreme, Value = 13.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Hematite_OPENBRACKETlow_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Duroxite_100, Value = 17.3 });

            // High-quartz magnetite iron ore block. Hardox_450 adds only 0.6 here (2.7 to 3.3),
            // less than the step before it. Hardox_Extreme is 10.6, the same as high-quartz
            // hematite, and the block also ends at 17.
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Magnetite_OPENBRACKEThigh_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Mild_Steel, Value = 1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Magnetite_OPENBRACKEThigh_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Strenx_700, Value = 1.4 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Magnetite_OPENBRACKEThigh_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_HiTuf, Value = 1.9 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Magnetite_OPENBRACKEThigh_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_400, Value = 2.7 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Magnetite_OPENBRACKEThigh_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_450, Value = 3.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Magnetite_OPENBRACKEThigh_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_500, Value = 4.4 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Magnetite_OPENBRACKEThigh_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_550, Value = 6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Magnetite_OPENBRACKEThigh_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_600, Value = 8.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Magnetite_OPENBRACKEThigh_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_Extreme, Value = 10.6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Magnetite_OPENBRACKEThigh_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Duroxite_100, Value = 17 });

            // Low-quartz magnetite block. It is equal to the high-quartz magnetite block up to
            // Hardox_HiTuf (1, 1.4, 1.9). It is higher from Hardox_400 on, reaching 12.8 at
            // Hardox_Extreme before ending at 17.3.
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Magnetite_OPENBRACKETlow_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Mild_Steel, Value = 1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Magnetite_OPENBRACKETlow_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Strenx_700, Value = 1.4 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Magnetite_OPENBRACKETlow_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_HiTuf, Value = 1.9 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Magnetite_OPENBRACKETlow_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_400, Value = 3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Magnetite_OPENBRACKETlow_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_450, Value = 3.9 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Magnetite_OPENBRACKETlow_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_500, Value = 5.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Magnetite_OPENBRACKETlow_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_550, Value = 7.1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Magnetite_OPENBRACKETlow_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_600, Value = 10.2 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Magnetite_OPENBRACKETlow_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_Extreme, Value = 12.8 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Iron_ore_LINE_Magnetite_OPENBRACKETlow_quartzCLOSEBRACKET, SteelType = WearCalcSteelType.Duroxite_100, Value = 17.3 });

            // Limestone block. It has the smallest values of any block from Hardox_HiTuf through
            // Hardox_Extreme, reaching only 6.8 there. Its final step, 6.8 to 16.4 (+9.6), is the
            // largest single step anywhere in the table.
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Limestone, SteelType = WearCalcSteelType.Mild_Steel, Value = 1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Limestone, SteelType = WearCalcSteelType.Strenx_700, Value = 1.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Limestone, SteelType = WearCalcSteelType.Hardox_HiTuf, Value = 1.5 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Limestone, SteelType = WearCalcSteelType.Hardox_400, Value = 1.8 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Limestone, SteelType = WearCalcSteelType.Hardox_450, Value = 2.1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Limestone, SteelType = WearCalcSteelType.Hardox_500, Value = 2.6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Limestone, SteelType = WearCalcSteelType.Hardox_550, Value = 3.7 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Limestone, SteelType = WearCalcSteelType.Hardox_600, Value = 5 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Limestone, SteelType = WearCalcSteelType.Hardox_Extreme, Value = 6.8 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Limestone, SteelType = WearCalcSteelType.Duroxite_100, Value = 16.4 });

            // Dirty limestone block. It sits well above plain Limestone from Hardox_400 on (2.1
            // against 1.8, and 11.9 against 6.8 at Hardox_Extreme). Its last step is a smaller
            // 5.3, ending at 17.2.
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Limestone_OPENBRACKETdirtyCLOSEBRACKET, SteelType = WearCalcSteelType.Mild_Steel, Value = 1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Limestone_OPENBRACKETdirtyCLOSEBRACKET, SteelType = WearCalcSteelType.Strenx_700, Value = 1.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Limestone_OPENBRACKETdirtyCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_HiTuf, Value = 1.6 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Limestone_OPENBRACKETdirtyCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_400, Value = 2.1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Limestone_OPENBRACKETdirtyCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_450, Value = 2.9 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Limestone_OPENBRACKETdirtyCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_500, Value = 4.4 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Limestone_OPENBRACKETdirtyCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_550, Value = 5.8 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Limestone_OPENBRACKETdirtyCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_600, Value = 9 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Limestone_OPENBRACKETdirtyCLOSEBRACKET, SteelType = WearCalcSteelType.Hardox_Extreme, Value = 11.9 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Limestone_OPENBRACKETdirtyCLOSEBRACKET, SteelType = WearCalcSteelType.Duroxite_100, Value = 17.2 });

            // Sand block. It is close to Limestone throughout, for example 2.2 against 2.1 at
            // Hardox_450 and 7.2 against 6.8 at Hardox_Extreme. Its final step of 9.3, ending at
            // 16.5, is the second-largest in the table.
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Sand, SteelType = WearCalcSteelType.Mild_Steel, Value = 1 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Sand, SteelType = WearCalcSteelType.Strenx_700, Value = 1.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Sand, SteelType = WearCalcSteelType.Hardox_HiTuf, Value = 1.5 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Sand, SteelType = WearCalcSteelType.Hardox_400, Value = 1.8 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Sand, SteelType = WearCalcSteelType.Hardox_450, Value = 2.2 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Sand, SteelType = WearCalcSteelType.Hardox_500, Value = 2.8 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Sand, SteelType = WearCalcSteelType.Hardox_550, Value = 3.9 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Sand, SteelType = WearCalcSteelType.Hardox_600, Value = 5.3 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Sand, SteelType = WearCalcSteelType.Hardox_Extreme, Value = 7.2 });
            list.Add(new WearCalcDataItem { RockType = WearCalcRockType.Sand, SteelType = WearCalcSteelType.Duroxite_100, Value = 16.5 });

            // Returns the newly built list. This method keeps no reference to it, so the only
            // holder afterwards is the CalculationData property of the instance that called it.
            return list;
        }

        /// <summary>
        /// Builds six value groups: four service-life groups with hours, days, months and years,
        /// and two thickness groups with millimeters and inches. Each unit gets a defaultValue, a
        /// minValue and a maxValue. In every unit set here, minValue is at most defaultValue, which
        /// is below maxValue. The literals include 0.125, a double, so these fields take double
        /// values.
        /// </summary>
        private static WearCalcDefaultValues LoadDefaultValuesData()
        {
            // The container is created first because every group below is attached to it as a new
            // object.
            WearCalcDefaultValues data = new WearCalcDefaultValues();

            // Service-life group for the service-life comparison mode. Each unit object is created
            // before any field is set, so the assignments that follow write into these new
            // objects.
            data.ComparisonModeServiceLife_CurrentServiceLife = new WearCalcDefaultServiceLife();
            data.ComparisonModeServiceLife_CurrentServiceLife.Hours = new DefaultValues();
            data.ComparisonModeServiceLife_CurrentServiceLife.Days = new DefaultValues();
            data.ComparisonModeServiceLife_CurrentServiceLife.Months = new DefaultValues();
            data.ComparisonModeServiceLife_CurrentServiceLife.Years = new DefaultValues();
            // Defaults: 20 hours, 20 days, 6 months and 2 years. Each lies inside its range, for
            // example 1 ≤ 20 ≤ 800000 for hours.
            data.ComparisonModeServiceLife_CurrentServiceLife.Hours.defaultValue = 20;
            data.ComparisonModeServiceLife_CurrentServiceLife.Days.defaultValue = 20;
            data.ComparisonModeServiceLife_CurrentServiceLife.Months.defaultValue = 6;
            data.ComparisonModeServiceLife_CurrentServiceLife.Years.defaultValue = 2;
            // Every service-life unit has a floor of 1, so zero is outside the range for any of
            // these units.
            data.ComparisonModeServiceLife_CurrentServiceLife.Hours.minValue = 1;
            data.ComparisonModeServiceLife_CurrentServiceLife.Days.minValue = 1;
            data.ComparisonModeServiceLife_CurrentServiceLife.Months.minValue = 1;
            data.ComparisonModeServiceLife_CurrentServiceLife.Years.minValue = 1;
            // Upper bounds differ per unit: 800000 hours, 30000 days, 600 months and 50 years.
            // Each unit has its own range, so checking a value needs the unit it was entered in.
            data.ComparisonModeServiceLife_CurrentServiceLife.Hours.maxValue = 800000;
            data.ComparisonModeServiceLife_CurrentServiceLife.Days.maxValue = 30000;
            data.ComparisonModeServiceLife_CurrentServiceLife.Months.maxValue = 600;
            data.ComparisonModeServiceLife_CurrentServiceLife.Years.maxValue = 50;

            // Thickness group for the thickness comparison mode, with millimeters and inches as
            // separate unit objects created before their fields are set.
            data.ComparisonModeThickness_CurrentThickness = new WearCalcDefaultThickness();
            data.ComparisonModeThickness_CurrentThickness.Millimeters = new DefaultValues();
            data.ComparisonModeThickness_CurrentThickness.Inches = new DefaultValues();
            data.ComparisonModeThickness_CurrentThickness.Millimeters.defaultValue = 25;
            // Here the inch default is 0.125, the same as the inch minimum set two lines below. It
            // therefore sits at the bottom of its range, while the millimeter default of 25 sits
            // inside 1 to 500.
            data.ComparisonModeThickness_CurrentThickness.Inches.defaultValue = 0.125;
            data.ComparisonModeThickness_CurrentThickness.Millimeters.minValue = 1;
            data.ComparisonModeThickness_CurrentThickness.Inches.minValue = 0.125;
            data.ComparisonModeThickness_CurrentThickness.Millimeters.maxValue = 500;
            data.ComparisonModeThickness_CurrentThickness.Inches.maxValue = 20;

            // Current service life for the advanced mode. It repeats the service-life comparison
            // mode's defaults, minimums and maximums number for number, but as its own objects, so
            // changing one group leaves the other unchanged.
            data.ComparisonModeAdvanced_CurrentServiceLife = new WearCalcDefaultServiceLife();
            data.ComparisonModeAdvanced_CurrentServiceLife.Hours = new DefaultValues();
            data.ComparisonModeAdvanced_CurrentServiceLife.Days = new DefaultValues();
            data.ComparisonModeAdvanced_CurrentServiceLife.Months = new DefaultValues();
            data.ComparisonModeAdvanced_CurrentServiceLife.Years = new DefaultValues();
            data.ComparisonModeAdvanced_CurrentServiceLife.Hours.defaultValue = 20;
            data.ComparisonModeAdvanced_CurrentServiceLife.Days.defaultValue = 20;
            data.ComparisonModeAdvanced_CurrentServiceLife.Months.defaultValue = 6;
            data.ComparisonModeAdvanced_CurrentServiceLife.Years.defaultValue = 2;
            data.ComparisonModeAdvanced_CurrentServiceLife.Hours.minValue = 1;
            data.ComparisonModeAdvanced_CurrentServiceLife.Days.minValue = 1;
            data.ComparisonModeAdvanced_CurrentServiceLife.Months.minValue = 1;
            data.ComparisonModeAdvanced_CurrentServiceLife.Years.minValue = 1;
            data.ComparisonModeAdvanced_CurrentServiceLife.Hours.maxValue = 800000;
            data.ComparisonModeAdvanced_CurrentServiceLife.Days.maxValue = 30000;
            data.ComparisonModeAdvanced_CurrentServiceLife.Months.maxValue = 600;
            data.ComparisonModeAdvanced_CurrentServiceLife.Years.maxValue = 50;

            // Target service life for the advanced mode. It uses the same floors (1) and ceilings
            // (800000, 30000, 600, 50) as the current service-life groups.
            data.ComparisonModeAdvanced_TargetServiceLife = new WearCalcDefaultServiceLife();
            data.ComparisonModeAdvanced_TargetServiceLife.Hours = new DefaultValues();
            data.ComparisonModeAdvanced_TargetServiceLife.Days = new DefaultValues();
            data.ComparisonModeAdvanced_TargetServiceLife.Months = new DefaultValues();
            data.ComparisonModeAdvanced_TargetServiceLife.Years = new DefaultValues();
            // Each target default is above the matching current default: 27 against 20 hours, 27
            // against 20 days, 9 against 6 months and 3 against 2 years.
            data.ComparisonModeAdvanced_TargetServiceLife.Hours.defaultValue = 27;
            data.ComparisonModeAdvanced_TargetServiceLife.Days.defaultValue = 27;
            data.ComparisonModeAdvanced_TargetServiceLife.Months.defaultValue = 9;
            data.ComparisonModeAdvanced_TargetServiceLife.Years.defaultValue = 3;
            data.ComparisonModeAdvanced_TargetServiceLife.Hours.minValue = 1;
            data.ComparisonModeAdvanced_TargetServiceLife.Days.minValue = 1;
            data.ComparisonModeAdvanced_TargetServiceLife.Months.minValue = 1;
            data.ComparisonModeAdvanced_TargetServiceLife.Years.minValue = 1;
            data.ComparisonModeAdvanced_TargetServiceLife.Hours.maxValue = 800000;
            data.ComparisonModeAdvanced_TargetServiceLife.Days.maxValue = 30000;
            data.ComparisonModeAdvanced_TargetServiceLife.Months.maxValue = 600;
            data.ComparisonModeAdvanced_TargetServiceLife.Years.maxValue = 50;

            // Current thickness for the advanced mode. It has the same millimeter numbers as the
            // thickness comparison mode (25, 1, 500) and the same inch range (0.125 to 20).
            data.ComparisonModeAdvanced_CurrentThickness = new WearCalcDefaultThickness();
            data.ComparisonModeAdvanced_CurrentThickness.Millimeters = new DefaultValues();
            data.ComparisonModeAdvanced_CurrentThickness.Inches = new DefaultValues();
            data.ComparisonModeAdvanced_CurrentThickness.Millimeters.defaultValue = 25;
            // Unlike the thickness comparison mode's inch default of 0.125, this group's inch
            // default is 1, well inside its 0.125 to 20 range.
            data.ComparisonModeAdvanced_CurrentThickness.Inches.defaultValue = 1;
            data.ComparisonModeAdvanced_CurrentThickness.Millimeters.minValue = 1;
            data.ComparisonModeAdvanced_CurrentThickness.Inches.minValue = 0.125;
            data.ComparisonModeAdvanced_CurrentThickness.Millimeters.maxValue = 500;
            data.ComparisonModeAdvanced_CurrentThickness.Inches.maxValue = 20;

            // Minimum allowed thickness for the advanced mode. It is the only group whose floor is
            // 0, so zero is a value inside its range.
            data.ComparisonModeAdvanced_MinimumAllowedThickness = new WearCalcDefaultThickness();
            data.ComparisonModeAdvanced_MinimumAllowedThickness.Millimeters = new DefaultValues();
            data.ComparisonModeAdvanced_MinimumAllowedThickness.Inches = new DefaultValues();
            // Both unit defaults are 0, equal to their minimums, while the ceilings match the
            // other thickness groups (500 mm and 20 inches).
            data.ComparisonModeAdvanced_MinimumAllowedThickness.Millimeters.defaultValue = 0;
            data.ComparisonModeAdvanced_MinimumAllowedThickness.Inches.defaultValue = 0;
            data.ComparisonModeAdvanced_MinimumAllowedThickness.Millimeters.minValue = 0;
            data.ComparisonModeAdvanced_MinimumAllowedThickness.Inches.minValue = 0;
            data.ComparisonModeAdvanced_MinimumAllowedThickness.Millimeters.maxValue = 500;
            data.ComparisonModeAdvanced_MinimumAllowedThickness.Inches.maxValue = 20;

            // Returns the filled container. Every group and unit object in it was created in this
            // call, so no two instances of the outer class share any of them.
            return data;
        }
    }
}
