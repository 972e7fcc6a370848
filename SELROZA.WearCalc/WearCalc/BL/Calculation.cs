/*
 * Turns a wear table into steel-comparison figures. GetServiceLife looks up the wear values for
 * one rock type and two steel types and expresses their ratio as a relative change. The three
 * Advanced methods take that ServiceLifeCalcResult and derive service time, an equivalent
 * thickness, or a combined thickness and life estimate from it. Each instance reads its table from
 * WearCalcData.Instance when constructed, and Instance offers one shared object.
 */
using System.Collections.Generic;
using System.Linq;
using SELROZA.WearCalc.WearCalc.Data;

namespace SELROZA.WearCalc.WearCalc.BL
{
    public class Calculation
    {
        public static Calculation Instance { get; } = new Calculation();
        private readonly List<WearCalcDataItem> CalcData;


        public Calculation()
        {
            CalcData = WearCalcData.Instance.CalculationData;
        }
        
        /// <summary>
        /// Single throws if a rock/steel pair has no entry or more than one entry. Example: current
        /// wear 2.0 and compare wear 3.0 give 3.0 / 2.0 - 1 = 0.5, shown by ResultPercentage as
        /// 50.0. A current value of 0 gives infinity or NaN by double division rather than an
        /// exception.
        /// </summary>
        public ServiceLifeCalcResult GetServiceLife(WearCalcRockType rockType, WearCalcSteelType steelCurrent, WearCalcSteelType steelCompare)
        {
            var result = new ServiceLifeCalcResult();

            var currentSteelWear = CalcData.Single(t => t.RockType == rockType && t.SteelType == steelCurrent).Value;
            var compareSteelWear = CalcData.Single(t => t.RockType == rockType && t.SteelType == steelCompare).Value;

            result.Result = compareSteelWear / currentSteelWear - 1; // Deduct 1 since we want the increase compared to the current
            return result;
        }

        public AdvancedServiceLifeResult GetAdvancedServiceLife(ServiceLifeCalcResult serviceLifeCalc, double serviceTime)
        {
            // Adding 1 restores the plain ratio before scaling: serviceTime 100 with Result 0.5
            // gives 150.
            var result = new AdvancedServiceLifeResult { ServiceLifeCalc = serviceLifeCalc, CompareServiceTime = serviceTime * (serviceLifeCalc.Result + 1)};
            return result;
        }

        public AdvancedThicknessResult GetAdvancedThickness(ServiceLifeCalcResult serviceLifeCalcResult, double currentThickness)
        {
            // The thickness that lasts as long as the current one: 30 / 1.5 = 20. Weight is then
            // (20 - 30) / 30 ≈ -0.333, so a negative weight means less material.
            var result = new AdvancedThicknessResult { ServiceLifeCalc = serviceLifeCalcResult, CorrespondingThickness = currentThickness / (serviceLifeCalcResult.Result + 1) };
            result.Weight = (result.CorrespondingThickness - currentThickness) / currentThickness;
            return result;
        }

        public AdvancedCalculationCombinedResult GetAdvancedCombinedCalcResult(ServiceLifeCalcResult serviceLifeCalcResult, double currentServiceLife, double targetServiceLife, double currentThickness, double minimumAllowedThicknessInService)
        {
            // The usable margin above the minimum is scaled by the target-to-current life ratio
            // and divided by the wear ratio, then the minimum is added back. With target 150,
            // current life 100, thickness 30, minimum 10 and Result 0.5: 150 * 20 / (100 * 1.5) +
            // 10 = 30. Weight is 0 and LifePercentage is 50.
            var result = new AdvancedCalculationCombinedResult { 
                ServiceLifeCalc = serviceLifeCalcResult, 
                EstimatedMinimumThickness = 
                    (targetServiceLife * (currentThickness - minimumAllowedThicknessInService) / (currentServiceLife * (1 + serviceLifeCalcResult.Result)) + minimumAllowedThicknessInService)};
            result.Weight = (result.EstimatedMinimumThickness - currentThickness) / currentThickness;
            // The cast drops any fractional part of the target life.
            result.EstimatedServiceLife = (int) targetServiceLife;
            result.LifePercentage = System.Math.Round(((targetServiceLife / currentServiceLife) - 1) * 100, 2);
            return result;
        }
    }

    public class AdvancedServiceLifeResult
    {
        public ServiceLifeCalcResult ServiceLifeCalc { get; set; }
        public double CompareServiceTime { get; set; }
    }

    public class ServiceLifeCalcResult
    {
        public double Result { get; set; }

        public double ResultPercentage
        {
            get { return System.Math.Round(Result * 100, 1); }
        }
    }

    public class AdvancedThicknessResult
    {
        public ServiceLifeCalcResult ServiceLifeCalc { get; set; }
        public double CorrespondingThickness { get; set; }

        public double Weight { get; set; }

        public double WeightPercentage
        {
            get { return System.Math.Round(Weight * 100, 1); }
        }
    }

    public class AdvancedCalculationCombinedResult
    {
        public ServiceLifeCalcResult ServiceLifeCalc { get; set; }
        public double EstimatedMinimumThickness { get; set; }
        public double Weight { get; set; }

        public double WeightPercentage
        {
            // Rounded to two decimals here, while the other percentage views round to one.
            get { return System.Math.Round(Weight * 100, 2); }
        }

        public int EstimatedServiceLife { get; set; }
        public double LifePercentage { get; set; }
        /// <summary>
        /// Turns the rounded percentage back into a fraction, so 50 becomes 0.5.
        /// </summary>
        public double Life => LifePercentage / 100;
    }
}
