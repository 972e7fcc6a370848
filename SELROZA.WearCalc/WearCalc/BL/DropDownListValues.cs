/*
 * Builds the translated texts shown in the calculator's pickers. For rock type, steel grades,
 * comparison mode, service-life unit and measurement unit, each text is found by joining a fixed
 * prefix to the enum member's name and passing that key to TranslatorWearCalc.Instance.Translate.
 * The ListToStringList methods produce a whole picker list. The IndexToString methods turn one
 * stored index back into its text by casting it to the enum, so a list position and an enum value
 * must agree for the two to match.
 */
using SELROZA.WearCalc.Translations;
using SELROZA.WearCalc.WearCalc.Data;
using System;
using System.Collections.Generic;

namespace SELROZA.WearCalc.WearCalc.BL
{
    public static class DropDownListValues
    {
        public static List<string> RockTypeEnumListToStringList()
        {
            var listOfStrings = new List<string>();

            // Enum.GetValues returns members ordered by their underlying values. The list
            // therefore follows the enum's numeric order, and a picker position equals the enum
            // value only when the values run 0, 1, 2 without gaps.
            foreach (WearCalcRockType value in Enum.GetValues(typeof(WearCalcRockType)))
            {
                // For example, a member named Granite would be looked up under the key
                // "RockTypeGranite", so renaming an enum member also changes the translation key
                // it needs.
                listOfStrings.Add(TranslatorWearCalc.Instance.Translate("RockType" + value.ToString()));
            }

            return listOfStrings;
        }

        public static string RockTypeEnumIndexToString(int index)
        {
            // An index with no defined member still casts, and ToString then yields its digits.
            // The key becomes, for example, "RockType7".
            var rockType = (WearCalcRockType)index;

            return TranslatorWearCalc.Instance.Translate("RockType" + rockType.ToString());
        }

        public static List<string> ReferenceSteelEnumListToStringList()
        {
            var listOfStrings = new List<string>();

            foreach (WearCalcSteelType value in Enum.GetValues(typeof(WearCalcSteelType)))
            {
                listOfStrings.Add(TranslatorWearCalc.Instance.Translate("SteelType" + value.ToString()));
            }

            return listOfStrings;
        }

        public static string ReferenceSteelEnumIndexToString(int index)
        {
            var steelType = (WearCalcSteelType)index;

            return TranslatorWearCalc.Instance.Translate("SteelType" + steelType.ToString());
        }

        public static List<string> WearSteelEnumListToStringList(int startFromIndex)
        {
            var listOfStrings = new List<string>();

            foreach (WearCalcSteelType value in Enum.GetValues(typeof(WearCalcSteelType)))
            {
                // Members whose value is below startFromIndex are left out. With startFromIndex 1,
                // the member with value 0 is dropped, so list position p corresponds to enum value
                // p + 1 when the values are contiguous.
                if ((int)value >= startFromIndex)
                {
                    listOfStrings.Add(TranslatorWearCalc.Instance.Translate("SteelType" + value.ToString()));
                }
            }

            return listOfStrings;
        }

        public static string WearSteelEnumIndexToString(int index)
        {
            // This takes an enum value, not a position in the filtered list from
            // WearSteelEnumListToStringList, so a position from that list needs startFromIndex
            // added first.
            var steelType = (WearCalcSteelType)index;

            return TranslatorWearCalc.Instance.Translate("SteelType" + steelType.ToString());
        }

        public static List<string> ComparisonModeOptionsEnumListToStringList()
        {
            var listOfStrings = new List<string>();

            foreach (WearCalcComparisonType value in Enum.GetValues(typeof(WearCalcComparisonType)))
            {
                listOfStrings.Add(TranslatorWearCalc.Instance.Translate("ComparisonMode" + value.ToString()));
            }

            return listOfStrings;
        }

        public static string ComparisonModeOptionsEnumIndexToString(int index)
        {
            var comparisonType = (WearCalcComparisonType)index;

            return TranslatorWearCalc.Instance.Translate("ComparisonMode" + comparisonType.ToString());
        }

        public static List<string> ServiceLifeUnitsEnumListToStringList()
        {
            var listOfStrings = new List<string>();
            foreach (WearCalcTimeUnitType value in Enum.GetValues(typeof(WearCalcTimeUnitType)))
            {
                listOfStrings.Add(TranslatorWearCalc.Instance.Translate("ServiceLifeUnit" + value.ToString()));
            }
            return listOfStrings;
        }

        public static string ServiceLifeUnitsEnumIndexToString(int index)
        {
            var timeUnitType = (WearCalcTimeUnitType)index;

            return TranslatorWearCalc.Instance.Translate("ServiceLifeUnit" + timeUnitType.ToString());
        }

        public static string MeasurementUnitsEnumIndexToString(int index)
        {
            var unitType = (WearCalcMetricUnitType)index;

            return TranslatorWearCalc.Instance.Translate("MeasurementUnit" + unitType.ToString());
        }
    }
}
