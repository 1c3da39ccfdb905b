/*
 * Contract for a source of reference tables. For each of seven measures and each sex, one method
 * returns StandardMeasure entries and another returns ZScore entries. It also exposes a dictionary
 * of StandardParameter values keyed by string, and a gestational week range.
 */
using System;
using Alterix.Common.PCL.Models;
using System.Collections.Generic;

namespace Alterix.Common.PCL.Readers
{
    public interface IRepository
    {
        /// <summary>
        /// Sex is chosen by which method is called, not by a Gender argument, so a caller holding a
        /// Gender value must branch to the Boys or Girls member itself.
        /// </summary>
        List<StandardMeasure> GetBirthWeightStandardsBoys();

        List<ZScore> GetBirthWeightZScoresBoys();

        List<StandardMeasure> GetBirthWeightStandardsGirls();

        List<ZScore> GetBirthWeightZScoresGirls();

        List<StandardMeasure> GetLengthStandardsBoys();

        List<ZScore> GetLengthZScoresBoys();

        List<StandardMeasure> GetLengthStandardsGirls();

        List<ZScore> GetLengthZScoresGirls();

        List<StandardMeasure> GetHeadCircumferenceStandardsBoys();

        List<ZScore> GetHeadCircumferenceZScoresBoys();

        List<StandardMeasure> GetHeadCircumferenceStandardsGirls();

        List<ZScore> GetHeadCircumferenceZScoresGirls();

        List<StandardMeasure> GetBiparietalDiameterStandardsBoys();

        List<ZScore> GetBiparietalDiameterZScoresBoys();

        List<StandardMeasure> GetBiparietalDiameterStandardsGirls();

        List<ZScore> GetBiparietalDiameterZScoresGirls();

        List<StandardMeasure> GetOccipitofrontalDiameterStandardsBoys();

        List<ZScore> GetOccipitofrontalDiameterZScoresBoys();

        List<StandardMeasure> GetOccipitofrontalDiameterStandardsGirls();

        List<ZScore> GetOccipitofrontalDiameterZScoresGirls();

        List<StandardMeasure> GetAbdominalCircumferenceStandardsBoys();

        List<ZScore> GetAbdominalCircumferenceZScoresBoys();

        List<StandardMeasure> GetAbdominalCircumferenceStandardsGirls();

        List<ZScore> GetAbdominalCircumferenceZScoresGirls();

        List<StandardMeasure> GetFemurLengthStandardsBoys();

        List<ZScore> GetFemurLengthZScoresBoys();

        List<StandardMeasure> GetFemurLengthStandardsGirls();

        List<ZScore> GetFemurLengthZScoresGirls();

        Dictionary<string, StandardParameter> GetMeasures();

        /// <summary>
        /// Item1 and Item2 hold the two int bounds; IRepositoryProvider.GetGestationalWeekRange
        /// returns a value of the same shape.
        /// </summary>
        Tuple<int, int> GetGestationalWeekRange();
    }
}
