/*
 * Inverts an engine's normal model. For a requested centile or whole-number z-score, it returns
 * median + k × SD as a decimal, where k is the standard normal quantile for the centile or the
 * z-score's integer value. Only the five listed measure types are accepted; any other type throws
 * ArgumentException after the engine has already been queried.
 */
using System;
using System.Collections.Generic;

namespace Alterix.Common.PCL.Math
{
    public class FetalDataCalculator : IDataCalculator
    {
        private readonly ICalculatorEngine _engine;
        /// <summary>
        /// Standard normal quantiles for each centile, symmetric about C50: for example, −1.8807936
        /// for C3, because Φ(−1.8808) ≈ 0.03. A centile absent from the table throws
        /// KeyNotFoundException.
        /// </summary>
        private static readonly IDictionary<Centile, double> CentileDeviations;

        static FetalDataCalculator()
        {
            CentileDeviations = new Dictionary<Centile, double>();

            CentileDeviations[Centile.C3] = -1.8807936;
            CentileDeviations[Centile.C5] = -1.64485;
            CentileDeviations[Centile.C10] = -1.281552;
            CentileDeviations[Centile.C50] = 0.0;
            CentileDeviations[Centile.C90] = 1.281552;
            CentileDeviations[Centile.C95] = 1.64485;
            CentileDeviations[Centile.C97] = 1.8807936;
        }

        public FetalDataCalculator(ICalculatorEngine engine)
        {
            _engine = engine;
        }

        public decimal ComputeStandardForCentile(Centile centile, double ga, Gender gender, MeasureType type)
        {
            // Example with the fetal engine, femur at ga 20: C97 gives 31.29 + 1.8808 × 1.776 ≈
            // 34.63.
            var value = _engine.GetMedian(ga, gender, type) + CentileDeviations[centile] * _engine.GetStandardDeviation(ga, gender, type);

            switch (type)
            {
                case MeasureType.HeadCircumference:
                case MeasureType.BiparietalDiameter:
                case MeasureType.OccipitofrontalDiameter:
                case MeasureType.AbdominalCircumference:
                case MeasureType.FemurLength:
                    return (decimal)value;
                default:
                    throw new ArgumentException("Unsupported meassure type");
            }
        }

        public decimal ComputeStandardForZScore(ZScore zscore, double ga, Gender gender, MeasureType type)
        {
            // The enum's integer value is the number of SDs to move, so a member whose value is −2
            // yields median − 2 × SD.
            var value = _engine.GetMedian(ga, gender, type) + (int) zscore * _engine.GetStandardDeviation(ga, gender, type);

            switch (type)
            {
                case MeasureType.HeadCircumference:
                case MeasureType.BiparietalDiameter:
                case MeasureType.OccipitofrontalDiameter:
                case MeasureType.AbdominalCircumference:
                case MeasureType.FemurLength:
                    return (decimal)value;
                default:
                    throw new ArgumentException("Unsupported meassure type");
            }
        }
    }
}
