/*
 * Converts a length between millimetres and inches by 25.4, and returns the value unchanged when
 * it is zero or both units are the same.
 */
using System;
using SELROZA.WearCalc.Models;

namespace SELROZA.WearCalc.WearCalc.BL
{
    public static class ConversionHelper
    {
        public static double ConvertMeasurement(double value, Unit fromMeasurementUnit, Unit toMeasurementUnit)
        {
            if (value == 0 || fromMeasurementUnit == toMeasurementUnit)
            {
                return value;
            }
            if (toMeasurementUnit == Unit.Imperial)
            {
                return value / 25.4;
            }
            // Every target other than Imperial uses this branch and is rounded to a whole number.
            // The inch result above is not rounded.
            return Math.Round(value * 25.4);
        }
    }
}
