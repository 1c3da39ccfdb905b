/*
 * Follows the preterm engine's shape with other formulas. The median is a ga formula plus a
 * male-only beta, and the SD is a constant per type, given as the square root of a variance. Only
 * weight is scored on the log scale; length and head circumference medians are linear in ga.
 */
using MathNet.Numerics.Distributions;
using System;

namespace Alterix.Common.PCL.Math
{
    public class VeryPretermCalculatorEngine : ICalculatorEngine
    {
        public double GetMedian(double ga, Gender gender, MeasureType type)
        {
            switch (type)
            {
                case MeasureType.Weight:
                    {
                        // Example: ga = 25, female, gives −7.00303 + 1.325911 × 5 ≈ −0.3735 on the
                        // log scale, which is exp ≈ 0.688.
                        var median = -7.00303 + 1.325911 * System.Math.Pow(ga, 0.5);
                        var beta = 0.0571937;
                        var isMale = gender == Gender.Male ? 1 : 0;
                        return median + beta * isMale;
                    }
                case MeasureType.Length:
                    {
                        var median = 1.307633 + 1.270022 * ga;
                        var beta = 0.4263885;
                        var isMale = gender == Gender.Male ? 1 : 0;
                        return median + beta * isMale;
                    }
                case MeasureType.HeadCircumference:
                    {
                        var median = 0.7866522 + 0.887638 * ga;
                        var beta = 0.2513385;
                        var isMale = gender == Gender.Male ? 1 : 0;
                        return median + beta * isMale;
                    }
                default:
                    return 0;
            }
        }

        public double GetStandardDeviation(double ga, Gender gender, MeasureType type)
        {
            switch (type)
            {
                case MeasureType.Weight:
                    // √0.0373218 ≈ 0.1932 on the log scale; none of these SDs change with ga.
                    return System.Math.Sqrt(0.0373218);
                case MeasureType.Length:
                    return System.Math.Sqrt(6.757543);
                case MeasureType.HeadCircumference:
                    return System.Math.Sqrt(2.433481);
                default:
                    return 0;
            }
        }

        public double ComputeZScore(double value, double ga, Gender gender, MeasureType type)
        {
            var castedValue = value;
            switch (type)
            {
                case MeasureType.Weight:
                    // Only weight is logged. For a male at ga 25, length has median 33.48 and SD
                    // 2.5995, so a length of 36 gives z ≈ 0.97.
                    castedValue = System.Math.Log(value);
                    break;
            }

            return (castedValue - GetMedian(ga, gender, type)) / GetStandardDeviation(ga, gender, type);
        }

        public double ComputeCentile(double value, double ga, Gender gender, MeasureType type)
        {
            var zScore = ComputeZScore(value, ga, gender, type);
            return Normal.CDF(0, 1, zScore) * 100;
        }
    }
}
