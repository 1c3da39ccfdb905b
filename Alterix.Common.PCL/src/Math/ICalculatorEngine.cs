/*
 * Contract for computing the z-score and centile of a value at a given ga, gender and measure
 * type, plus the median and standard deviation at that point.
 */
namespace Alterix.Common.PCL.Math
{
    public interface ICalculatorEngine
    {
        double ComputeZScore(double value, double ga, Gender gender, MeasureType type);

        double ComputeCentile(double value, double ga, Gender gender, MeasureType type);

        double GetMedian(double ga, Gender gender, MeasureType type);

        double GetStandardDeviation(double ga, Gender gender, MeasureType type);
    }
}
