/*
 * Turns a centile or whole-number z-score into a measurement from an engine's median and SD.
 * Weight and length are taken out of the engine's log scale with exp, while head circumference is
 * returned as computed. Unsupported types throw ArgumentException after the engine has been
 * queried.
 */
using System.Collections.Generic;

namespace Alterix.Common.PCL.Math
{
    public class PretermDataCalculator : IDataCalculator
    {
        private readonly ICalculatorEngine _engine;
        /// <summary>
        /// Standard normal quantiles per centile, the same table as in the other data calculators;
        /// a centile not listed throws KeyNotFoundException.
        /// </summary>
        private static readonly IDictionary<Centile, double> CentileDeviations;

        static PretermDataCalculator()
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

        public PretermDataCalculator(ICalculatorEngine engine)
        {
            _engine = engine;
        }

        public decimal ComputeStandardForCentile(Centile centile, double ga, Gender gender, MeasureType type)
        {
            // Example with the preterm engine, female weight at ga 35, C97: 0.7256 + 1.8808 ×
            // 0.1535 ≈ 1.0144, which is returned as exp ≈ 2.758.
            var value = _engine.GetMedian(ga, gender, type) + CentileDeviations[centile] * _engine.GetStandardDeviation(ga, gender, type);

            switch (type)
            {
                case MeasureType.Weight:
                case MeasureType.Length:
                    // exp is applied after the SD offset, so centiles are symmetric in log space
                    // but spread unevenly above and below the median on the measurement scale.
                    return (decimal)System.Math.Exp(value);
                case MeasureType.HeadCircumference:
                    return (decimal)value;
                default:
                    throw new System.ArgumentException("Unsupported meassure type");
            }
        }

        public decimal ComputeStandardForZScore(ZScore zscore, double ga, Gender gender, MeasureType type)
        {
            // The ZScore enum's integer value is used directly as the SD multiplier.
            var value = _engine.GetMedian(ga, gender, type) + (int)zscore * _engine.GetStandardDeviation(ga, gender, type);

            switch (type)
            {
                case MeasureType.Weight:
                case MeasureType.Length:
                    return (decimal)System.Math.Exp(value);
                case MeasureType.HeadCircumference:
                    return (decimal)value;
                default:
                    throw new System.ArgumentException("Unsupported meassure type");
            }
        }
    }
}
