/*
 * Supplies fetal growth reference tables for five ultrasound measures: head circumference,
 * biparietal diameter, occipitofrontal diameter, abdominal circumference and femur length. Each
 * measure is split by sex and offered both as centile standards and as z-score standards. Every
 * override is a one-line call into BuildCentileStandards or BuildZScoreStandards inherited from
 * BaseRepository, passing a Gender and a MeasureType. How the tables are built, and whether they
 * are cached, is therefore decided in the base class. The repository also reports the gestational
 * week span its tables cover.
 */
using System;
using System.Collections.Generic;
using Alterix.Common.PCL.Models;
using Alterix.Common.PCL.Math;
using ZScore = Alterix.Common.PCL.Models.ZScore;

namespace Alterix.Common.PCL.Readers
{
	/// <summary>
	/// Adds no fields of its own; everything it returns comes from the inherited builders or from
	/// the fixed week range.
	/// </summary>
	public class FetalRepository : BaseRepository
    {
        /// <summary>
        /// The calculator goes straight to the base constructor, which is where the table builders
        /// get it from; this class never uses it directly.
        /// </summary>
        public FetalRepository(IDataCalculator calculator) : base(calculator) { }

        /// <summary>
        /// Each measure has four getters (boys and girls, centiles and z-scores) that differ only
        /// in the Gender and MeasureType they pass. Adding a measure means adding another such set
        /// of four with a new MeasureType.
        /// </summary>
        public override List<StandardMeasure> GetHeadCircumferenceStandardsBoys()
        {
            return BuildCentileStandards(Gender.Male, MeasureType.HeadCircumference);
        }

        public override List<ZScore> GetHeadCircumferenceZScoresBoys()
        {
            return BuildZScoreStandards(Gender.Male, MeasureType.HeadCircumference);
        }
        
        public override List<StandardMeasure> GetHeadCircumferenceStandardsGirls()
        {
            return BuildCentileStandards(Gender.Female, MeasureType.HeadCircumference);
        }

        public override List<ZScore> GetHeadCircumferenceZScoresGirls()
        {
            return BuildZScoreStandards(Gender.Female, MeasureType.HeadCircumference);
        }

        public override List<StandardMeasure> GetBiparietalDiameterStandardsBoys()
        {
            return BuildCentileStandards(Gender.Male, MeasureType.BiparietalDiameter);
        }

        public override List<ZScore> GetBiparietalDiameterZScoresBoys()
        {
            return BuildZScoreStandards(Gender.Male, MeasureType.BiparietalDiameter);
        }
        
        public override List<StandardMeasure> GetBiparietalDiameterStandardsGirls()
        {
            return BuildCentileStandards(Gender.Female, MeasureType.BiparietalDiameter);
        }

        public override List<ZScore> GetBiparietalDiameterZScoresGirls()
        {
            return BuildZScoreStandards(Gender.Female, MeasureType.BiparietalDiameter);
        }

        public override List<StandardMeasure> GetOccipitofrontalDiameterStandardsBoys()
        {
            return BuildCentileStandards(Gender.Male, MeasureType.OccipitofrontalDiameter);
        }

        public override List<ZScore> GetOccipitofrontalDiameterZScoresBoys()
        {
            return BuildZScoreStandards(Gender.Male, MeasureType.OccipitofrontalDiameter);
        }

        public override List<StandardMeasure> GetOccipitofrontalDiameterStandardsGirls()
        {
            return BuildCentileStandards(Gender.Female, MeasureType.OccipitofrontalDiameter);
        }

        public override List<ZScore> GetOccipitofrontalDiameterZScoresGirls()
        {
            return BuildZScoreStandards(Gender.Female, MeasureType.OccipitofrontalDiameter);
        }

        public override List<StandardMeasure> GetAbdominalCircumferenceStandardsBoys()
        {
            return BuildCentileStandards(Gender.Male, MeasureType.AbdominalCircumference);
        }

        public override List<ZScore> GetAbdominalCircumferenceZScoresBoys()
        {
            return BuildZScoreStandards(Gender.Male, MeasureType.AbdominalCircumference);
        }
        
        public override List<StandardMeasure> GetAbdominalCircumferenceStandardsGirls()
        {
            return BuildCentileStandards(Gender.Female, MeasureType.AbdominalCircumference);
        }

        public override List<ZScore> GetAbdominalCircumferenceZScoresGirls()
        {
            return BuildZScoreStandards(Gender.Female, MeasureType.AbdominalCircumference);
        }

        public override List<StandardMeasure> GetFemurLengthStandardsBoys()
        {
            return BuildCentileStandards(Gender.Male, MeasureType.FemurLength);
        }

        public override List<ZScore> GetFemurLengthZScoresBoys()
        {
            return BuildZScoreStandards(Gender.Male, MeasureType.FemurLength);
        }
        
        public override List<StandardMeasure> GetFemurLengthStandardsGirls()
        {
            return BuildCentileStandards(Gender.Female, MeasureType.FemurLength);
        }

        public override List<ZScore> GetFemurLengthZScoresGirls()
        {
            return BuildZScoreStandards(Gender.Female, MeasureType.FemurLength);
        }

        /// <summary>
        /// Item1 is the first week, 14, and Item2 the last, 40. Nothing here says whether the
        /// bounds are inclusive, so callers decide how to apply them.
        /// </summary>
        public override Tuple<int, int> GetGestationalWeekRange()
        {
            return new Tuple<int, int>(14, 40);
        }
    }
}
