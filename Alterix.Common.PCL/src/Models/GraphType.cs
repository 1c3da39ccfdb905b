/*
 * Graph kinds. Unlike MeasureType, Length is 0 and Weight is 1, so the two enums differ
 * numerically for those members.
 */
namespace Alterix.Common.PCL.Models
{
    public enum GraphType
    {
        Length = 0,
        Weight,
        HeadCircumference,
        BiparietalDiameter,
        OccipitofrontalDiameter,
        AbdominalCircumference,
        FemurLength
    }
}
