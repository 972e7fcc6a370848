/*
 * Carries one finished calculation as a flat object. Inputs, results and chart values are already
 * formatted as strings, together with the user id, language, time zone offset, share address and a
 * UTC timestamp.
 */
using System;

namespace SELROZA.WearCalc.WearCalc.DTO
{
    public class WearCalcResultsDTO
    {
        public int Id { get; set; }

        public string TranslationsLanguage { get; set; }


        /// <summary>
        /// Offset of the phone's time zone, kept next to the UTC timestamp so local time can be
        /// rebuilt.
        /// </summary>
        public TimeSpan PhoneDateTimeZoneOffset { get; set; }

        public string ShareToEmail { get; set; }


        public string CalculationName { get; set; }

        public string WearSteel { get; set; }

        public string ReferenceSteel { get; set; }

        public Guid UserId { get; set; }

        public string RockType { get; set; }

        /// <summary>
        /// The only result field typed as an enum; the chart and result fields below are display
        /// strings, not numbers.
        /// </summary>
        public WearCalcResultDTOComparisonType ComparisonType { get; set; }

        public DateTime TimeStampUTC { get; set; }


        public string ThicknessUnit { get; set; }

        public string ChartThicknessMinimumValue { get; set; }

        public string CurrentThickness { get; set; }

        public string MinimumAllowedThickness { get; set; }

        public string ResultThicknessReduction { get; set; }

        public string ChartThicknessMiddleValue { get; set; }

        public string WeightPercentage { get; set; }

        public string ResultEstimatedServiceLife { get; set; }

        public string CurrentServiceLife { get; set; }

        public string TargetServiceLife { get; set; }

        public string ChartEstimatedServiceLifeValue { get; set; }

        public string ChartEstimatedServiceLifeMiddleValue { get; set; }

        public string ChartServiceLifetimeMaxvalue { get; set; }

        public string ServiceLifeIncrementVSReferenceSteelPercentage { get; set; }

        public string ServiceLifeUnits { get; set; }

        public string ServiceLifeIncreasePercentage { get; set; }
    }
}
