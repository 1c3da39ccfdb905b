/*
 * Contract that maps a centile or z-score level, at a given ga, gender and measure type, to a
 * decimal value.
 */
namespace Alterix.Common.PCL.Math
{
    public interface IDataCalculator
    {
        decimal ComputeStandardForCentile(Centile centile, double ga, Gender gender, MeasureType type);
        decimal ComputeStandardForZScore(ZScore zscore, double ga, Gender gender, MeasureType type);
    }
}
