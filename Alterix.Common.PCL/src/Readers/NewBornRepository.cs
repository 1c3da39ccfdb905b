/*
 * Serves the newborn growth reference tables. Each getter hands a fixed data name to the inherited
 * ReadData, which yields rows of the requested model type; the names are split by measure (birth
 * weight, head circumference, length) and by sex. The standards and z-score getters come in pairs
 * over the same measure and sex. GetMeasures indexes the parameter rows by key, and
 * GetGestationalWeekRange reports the weeks this repository serves.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Alterix.Common.PCL.Models;

#endregion

namespace Alterix.Common.PCL.Readers
{
    public class NewBornRepository : BaseRepository
    {
        /// <summary>
        /// Passes null to the base constructor, where the preterm repositories pass an
        /// IDataCalculator; every table here is read by name instead of being built.
        /// </summary>
        public NewBornRepository()
            : base(null)
        {
        }

        #region IRepository Members

        /// <summary>
        /// The data name alone chooses which rows come back, so it must match the stored table
        /// exactly; the same holds for every getter below.
        /// </summary>
        public override List<StandardMeasure>
            GetBirthWeightStandardsBoys()
        {
            return ReadData<StandardMeasure>(
                "Alterix.Common.PCL.Data.NewBorn.BirthweightStandardsBoys.csv");
        }

        public override List<ZScore> GetBirthWeightZScoresBoys()
        {
            return
                ReadData<ZScore>(
                    "Alterix.Common.PCL.Data.NewBorn.BirthweightZScoresBoys.csv");
        }

        public override List<StandardMeasure>
            GetBirthWeightStandardsGirls()
        {
            return ReadData<StandardMeasure>(
                "Alterix.Common.PCL.Data.NewBorn.BirthweightStandardsGirls.csv");
        }

        public override List<ZScore> GetBirthWeightZScoresGirls()
        {
            return
                ReadData<ZScore>(
                    "Alterix.Common.PCL.Data.NewBorn.BirthweightZScoresGirls.csv");
        }

        public override List<StandardMeasure>
            GetHeadCircumferenceStandardsBoys()
        {
            return ReadData<StandardMeasure>(
                "Alterix.Common.PCL.Data.NewBorn.HeadCircumferenceStandardsBoys.csv");
        }

        public override List<ZScore>
            GetHeadCircumferenceZScoresBoys()
        {
            return
                ReadData<ZScore>(
                    "Alterix.Common.PCL.Data.NewBorn.HeadCircumferenceZScoresBoys.csv");
        }

        public override List<StandardMeasure>
            GetHeadCircumferenceStandardsGirls()
        {
            return ReadData<StandardMeasure>(
                "Alterix.Common.PCL.Data.NewBorn.HeadCircumferenceStandardsGirls.csv");
        }

        public override List<ZScore>
            GetHeadCircumferenceZScoresGirls()
        {
            return
                ReadData<ZScore>(
                    "Alterix.Common.PCL.Data.NewBorn.HeadCircumferenceZScoresGirls.csv");
        }

        public override List<StandardMeasure> GetLengthStandardsBoys()
        {
            return ReadData<StandardMeasure>(
                "Alterix.Common.PCL.Data.NewBorn.LengthStandardsBoys.csv");
        }

        public override List<ZScore> GetLengthZScoresBoys()
        {
            return
                ReadData<ZScore>(
                    "Alterix.Common.PCL.Data.NewBorn.LengthZScoresBoys.csv");
        }

        public override List<StandardMeasure> GetLengthStandardsGirls()
        {
            return ReadData<StandardMeasure>(
                "Alterix.Common.PCL.Data.NewBorn.LengthStandardsGirls.csv");
        }

        public override List<ZScore> GetLengthZScoresGirls()
        {
            return
                ReadData<ZScore>(
                    "Alterix.Common.PCL.Data.NewBorn.LengthZScoresGirls.csv");
        }

        public override Dictionary<String, StandardParameter>
            GetMeasures()
        {
            var list = ReadData<StandardParameter>(
                "Alterix.Common.PCL.Data.NewBorn.standards_parameters.csv");

            // ToDictionary throws ArgumentException if two parameter rows share a Key, and it also
            // throws on a null Key, so the parameter table needs one distinct key per row.
            return list.ToDictionary(x => x.Key, x => x);
        }

        public override Tuple<int, int> GetGestationalWeekRange()
        {
            // Item1 is the first week, 33, and Item2 the last, 42; VeryPreterm and Preterm report
            // their own pairs.
            return new Tuple<int, int>(33, 42);
        }

        #endregion
    }
}
