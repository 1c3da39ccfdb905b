/*
 * Passes z-score and centile requests straight to the injected engine, so the engine given to the
 * constructor alone decides which standard is applied.
 */
namespace Alterix.Common.PCL.Math
{
    public class ScoreCalculator : IScoreCalculator
    {
        private readonly ICalculatorEngine _engine;

        public ScoreCalculator(ICalculatorEngine engine)
        {
            _engine = engine;
        }

        public double ComputeZScore(double value, double ga, Gender gender, MeasureType type)
        {
            return _engine.ComputeZScore(value, ga, gender, type);
        }

        public double ComputeCentile(double value, double ga, Gender gender, MeasureType type)
        {
            return _engine.ComputeCentile(value, ga, gender, type);
        }
    }
}
