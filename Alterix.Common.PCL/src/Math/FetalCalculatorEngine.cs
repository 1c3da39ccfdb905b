/*
 * Computes, for five measure types, a median and a standard deviation as closed-form functions of
 * ga. The z-score is (value − median) / SD, and the centile is the standard normal CDF of that z
 * times 100. Any other type gets 0 from both helpers. Gender is accepted but does not enter any
 * formula.
 */
using MathNet.Numerics.Distributions;
using System;

namespace Alterix.Common.PCL.Math
{
    public class FetalCalculatorEngine : ICalculatorEngine
    {
        public double GetMedian(double ga, Gender gender, MeasureType type)
        {
            switch (type)
            {
                case MeasureType.HeadCircumference:
                    return -28.2849 + 1.69267 * System.Math.Pow(ga, 2.0) - 0.397485 * System.Math.Pow(ga, 2.0) * System.Math.Log(ga);
                case MeasureType.BiparietalDiameter:
                    return 5.60878 + 0.158369 * System.Math.Pow(ga, 2.0) - 0.00256379 * System.Math.Pow(ga, 3.0);
                case MeasureType.OccipitofrontalDiameter:
                    return -12.4097 + 0.626342 * System.Math.Pow(ga, 2.0) - 0.148075 * System.Math.Pow(ga, 2.0) * System.Math.Log(ga);
                case MeasureType.AbdominalCircumference:
                    return -81.3243 + 11.6772 * ga - 0.000561865 * System.Math.Pow(ga, 3.0);
                // Example: ga = 20 gives a femur median of −39.9616 + 86.4596 − 15.2062 ≈ 31.29.
                case MeasureType.FemurLength:
                    return -39.9616 + 4.32298 * ga - 0.0380156 * System.Math.Pow(ga, 2.0);
                default:
                    return 0;
            }
        }

        public double GetStandardDeviation(double ga, Gender gender, MeasureType type)
        {
            switch (type)
            {
                case MeasureType.HeadCircumference:
                    return 1.98735 + 0.0136772 * System.Math.Pow(ga, 3.0) - 0.00726264 * System.Math.Pow(ga, 3.0) * System.Math.Log(ga) + 0.000976253 * System.Math.Pow(ga, 3.0) * System.Math.Pow(System.Math.Log(ga), 2.0);
                case MeasureType.BiparietalDiameter:
                    return System.Math.Exp(0.101242 + 0.0015055700 * System.Math.Pow(ga, 3.0) - 0.000771535 * System.Math.Pow(ga, 3.0) * System.Math.Log(ga) + 0.0000999638 * System.Math.Pow(ga, 3.0) * System.Math.Pow(System.Math.Log(ga), 2.0));
                case MeasureType.OccipitofrontalDiameter:
                    return System.Math.Exp(-0.880034 + 0.0631165 * System.Math.Pow(ga, 2.0) - 0.0317136 * System.Math.Pow(ga, 2.0) * System.Math.Log(ga) + 0.00408302 * System.Math.Pow(ga, 2.0) * System.Math.Pow(System.Math.Log(ga), 2.0));
                case MeasureType.AbdominalCircumference:
                    return -4.36302 + 0.121445 * System.Math.Pow(ga, 2.0) - 0.0130256 * System.Math.Pow(ga, 3.0) + 0.00282143 * System.Math.Pow(ga, 3.0) * System.Math.Log(ga);
                case MeasureType.FemurLength:
                    // At ga = 20 this is exp(0.605843 − 0.105004 + 0.073438) ≈ 1.776.
                    return System.Math.Exp(0.605843 - 42.0014 * System.Math.Pow(ga, -2.0) + 0.00000917972 * System.Math.Pow(ga, 3.0));
                default:
                    return 0;
            }
        }

        public double ComputeZScore(double value, double ga, Gender gender, MeasureType type)
        {
            // Both helpers are evaluated at the same ga, gender and type. For example, femur 33.07
            // at ga 20 gives (33.07 − 31.29) / 1.776 ≈ 1.0.
            return (value - GetMedian(ga, gender, type)) / GetStandardDeviation(ga, gender, type);
        }

        public double ComputeCentile(double value, double ga, Gender gender, MeasureType type)
        {
            double zScore = ComputeZScore(value, ga, gender, type);
            // A z of 1.0 maps to about 84.1, so the result is a percentage from 0 to 100, not a
            // fraction.
            return Normal.CDF(0, 1, zScore) * 100;
        }
    }
}
