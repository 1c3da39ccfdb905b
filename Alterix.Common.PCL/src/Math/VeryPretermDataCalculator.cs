/*
 * Maps a centile or whole-number z-score to a measurement as median + k × SD from the engine. exp
 * is applied only to weight, matching an engine that models weight alone on the log scale; length
 * and head circumference are returned as computed. Other types throw ArgumentException.
 */
using System;
using System.Collections.Generic;

namespace Alterix.Common.PCL.Math
{
    public class VeryPretermDataCalculator : IDataCalculator
    {
        private readonly ICalculatorEngine _engine;
        /// <summary>
        /// Standard normal quantiles keyed by centile; a centile missing from the table throws
        /// KeyNotFoundException.
        /// </summary>
        private static readonly IDictionary<Centile, double> CentileDeviations;

        static VeryPretermDataCalculator()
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

        public VeryPretermDataCalculator(ICalculatorEngine engine)
        {
            _engine = engine;
        }

        public decimal ComputeStandardForCentile(Centile centile, double ga, Gender gender, MeasureType type)
        {
            // Example with the very preterm engine, female weight at ga 25, C97: −0.3735 + 1.8808
            // × 0.1932 ≈ −0.0101, which is returned as exp ≈ 0.990.
            var value = _engine.GetMedian(ga, gender, type) + CentileDeviations[centile] * _engine.GetStandardDeviation(ga, gender, type);

            switch (type)
            {
                case MeasureType.Weight:
                    return (decimal)System.Math.Exp(value);
                case MeasureType.Length:
                case MeasureType.HeadCircumference:
                    return (decimal)value;
                default:
                    throw new ArgumentException("Unsupported meassure type");
            }
        }

        public decimal ComputeStandardForZScore(ZScore zscore, double ga, Gender gender, MeasureType type)
        {
            // (int)zscore multiplies the SD, so the enum's numeric values must be the intended SD
            // counts.
            var value = _engine.GetMedian(ga, gender, type) + (int)zscore * _engine.GetStandardDeviation(ga, gender, type);

            switch (type)
            {
                case MeasureType.Weight:
                    return (decimal)System.Math.Exp(value);
                case MeasureType.Length:
                case MeasureType.HeadCircumference:
                    return (decimal)value;
                default:
                    throw new ArgumentException("Unsupported meassure type");
            }
        }
    }   
}
