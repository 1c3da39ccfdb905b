/*
 * Models weight, length and head circumference as normal in ga with a gender shift: weight and
 * length on the log scale, head circumference on its own scale. The median is a ga formula plus a
 * fixed beta added only for Gender.Male, and the SD depends on ga alone. ComputeZScore logs weight
 * and length first, so the value is on the same scale as the medians.
 */
using MathNet.Numerics.Distributions;
using System;

namespace Alterix.Common.PCL.Math
{
    public class PretermCalculatorEngine : ICalculatorEngine
    {
        public double GetMedian(double ga, Gender gender, MeasureType type)
        {
            switch (type)
            {
                case MeasureType.Weight:
                    {
                        // Example: ga = 35, female, gives 2.591277 − 0.068331 − 1.797310 ≈ 0.7256
                        // on the log scale, which is exp ≈ 2.066; a male adds 0.0911639.
                        var median = 2.591277 - 0.01155 * System.Math.Pow(ga, 0.5) - 2201.705 * System.Math.Pow(ga, -2.0);
                        var beta = 0.0911639;
                        // Any gender other than Male, including NotSet, gets the same median as
                        // Female.
                        var isMale = gender == Gender.Male ? 1 : 0;
                        return median + beta * isMale;
                    }
                case MeasureType.Length:
                    {
                        var median = 4.136244 - 547.0018 * System.Math.Pow(ga, -2.0) + 0.0026066 * ga;
                        var beta = 0.0314961;
                        var isMale = gender == Gender.Male ? 1 : 0;
                        return median + beta * isMale;
                    }
                case MeasureType.HeadCircumference:
                    {
                        var median = 55.53617 - 852.0059 * System.Math.Pow(ga, -1.0);
                        var beta = 0.7957903;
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
                    // At ga = 35 this is 0.1470258 + 0.4129991 − 0.4064930 ≈ 0.1535.
                    return 0.1470258 + 505.92394 * System.Math.Pow(ga, -2.0) - 140.0576 * System.Math.Pow(ga, -2.0) * System.Math.Log(ga);
                case MeasureType.Length:
                    return 0.050489 + 310.44761 * System.Math.Pow(ga, -2.0) - 90.0742 * System.Math.Pow(ga, -2.0) * System.Math.Log(ga);
                case MeasureType.HeadCircumference:
                    return 3.0582292 + 3910.05 * System.Math.Pow(ga, -2.0) - 180.5625 * System.Math.Pow(ga, -1.0);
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
                case MeasureType.Length:
                    // Taking the log puts the value on the medians' scale. A female value of 2.066
                    // at ga 35 logs to 0.7256, which gives z ≈ 0 and a centile of 50.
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
