/*
 * Supplies the very preterm reference tables by building them rather than reading them. Each
 * getter calls the inherited BuildCentileStandards or BuildZScoreStandards with a Gender and a
 * MeasureType. The IDataCalculator given to the constructor is handed to the base for that work.
 * PretermRepository inherits all these getters and changes only the week range.
 */
#region

using System.Collections.Generic;
using Alterix.Common.PCL.Math;
using ZScore = Alterix.Common.PCL.Models.ZScore;
using Alterix.Common.PCL.Models;

#endregion

namespace Alterix.Common.PCL.Readers
{
    public class VeryPretermRepository : BaseRepository
    {
        /// <summary>
        /// The calculator goes straight to the base constructor; this class keeps no state of its
        /// own.
        /// </summary>
        public VeryPretermRepository(IDataCalculator calculator)
            : base(calculator)
        {
        }

        #region IRepository Members

        /// <summary>
        /// Centile getters return StandardMeasure lists and z-score getters return ZScore lists, so
        /// each measure and sex gets one builder call of each kind.
        /// </summary>
        public override List<StandardMeasure>
            GetBirthWeightStandardsBoys()
        {
            return BuildCentileStandards(Gender.Male, MeasureType.Weight);
        }

        public override List<ZScore> GetBirthWeightZScoresBoys()
        {
            return BuildZScoreStandards(Gender.Male, MeasureType.Weight);
        }

        public override List<StandardMeasure>
            GetBirthWeightStandardsGirls()
        {
            return BuildCentileStandards(Gender.Female, MeasureType.Weight);
        }

        public override List<ZScore> GetBirthWeightZScoresGirls()
        {
            return BuildZScoreStandards(Gender.Female, MeasureType.Weight);
        }

        public override List<StandardMeasure>
            GetHeadCircumferenceStandardsBoys()
        {
            return BuildCentileStandards(Gender.Male, MeasureType.HeadCircumference);
        }

        public override List<ZScore>
            GetHeadCircumferenceZScoresBoys()
        {
            return BuildZScoreStandards(Gender.Male, MeasureType.HeadCircumference);
        }

        public override List<StandardMeasure>
            GetHeadCircumferenceStandardsGirls()
        {
            return BuildCentileStandards(Gender.Female, MeasureType.HeadCircumference);
        }

        public override List<ZScore>
            GetHeadCircumferenceZScoresGirls()
        {
            return BuildZScoreStandards(Gender.Female, MeasureType.HeadCircumference);
        }

        public override List<StandardMeasure> GetLengthStandardsBoys()
        {
            return BuildCentileStandards(Gender.Male, MeasureType.Length);
        }

        public override List<ZScore> GetLengthZScoresBoys()
        {
            return BuildZScoreStandards(Gender.Male, MeasureType.Length);
        }

        public override List<StandardMeasure> GetLengthStandardsGirls()
        {
            return BuildCentileStandards(Gender.Female, MeasureType.Length);
        }

        public override List<ZScore> GetLengthZScoresGirls()
        {
            return BuildZScoreStandards(Gender.Female, MeasureType.Length);
        }

        #endregion

        public override System.Tuple<int, int> GetGestationalWeekRange()
        {
            // Weeks 24 to 32 as Item1 and Item2; the Preterm range of 27 to 64 overlaps it on
            // weeks 27 to 32.
            return new System.Tuple<int, int>(24, 32);
        }
    }
}
