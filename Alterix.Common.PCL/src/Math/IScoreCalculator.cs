/*
 * Contract for scoring one value as a z-score and as a centile, with the same signatures as
 * ICalculatorEngine's first two members.
 */
namespace Alterix.Common.PCL.Math
{
    public interface IScoreCalculator
    {
        double ComputeZScore(double value, double ga, Gender gender, MeasureType type);

        double ComputeCentile(double value, double ga, Gender gender, MeasureType type);
    }
}
