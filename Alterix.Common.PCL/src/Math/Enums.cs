/*
 * Enumerations for measurement kinds and for fixed centile and z-score levels. Each Centile value
 * equals its percentile number, and each ZScore value equals its signed step count.
 */
namespace Alterix.Common.PCL.Math
{
    public enum MeasureType
    {
        Weight = 0,
        Length,
        HeadCircumference,
        BiparietalDiameter,
        OccipitofrontalDiameter,
        AbdominalCircumference,
        FemurLength
    }

    public enum Centile
    {
        C3 = 3,
        C5 = 5,
        C10 = 10,
        C50 = 50,
        C90 = 90,
        C95 = 95,
        C97 = 97
    }

    public enum ZScore
    {
        Minus3 = -3,
        Minus2 = -2,
        Minus1 = -1,
        Zero = 0,
        Plus1 = 1,
        Plus2 = 2,
        Plus3 = 3
    }
}
