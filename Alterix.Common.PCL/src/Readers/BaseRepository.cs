/*
 * Provides the shared base for growth-standard repositories, where each getter returns an empty
 * list or dictionary unless a subclass overrides it. Subclasses get their data in one of two ways:
 * they read embedded CSV resources through ReadData with one static CsvHelper configuration, or
 * they compute tables from an IDataCalculator with BuildCentileStandards and BuildZScoreStandards.
 * Both builders walk the inclusive week range that the subclass supplies and emit one row per day.
 * The ZScore alias points the bare name at the model, so the calculator's enum of the same name is
 * written Math.ZScore.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CsvHelper;
using CsvHelper.Configuration;
using CsvConfiguration = CsvHelper.Configuration.Configuration;
using Alterix.Common.PCL.Math;
using Alterix.Common.PCL.Models.Mappers;
using Alterix.Common.PCL.Models;
using System;
using System.Globalization;
using System.IO;
using ZScore = Alterix.Common.PCL.Models.ZScore;

namespace Alterix.Common.PCL.Readers
{
    public abstract class BaseRepository : IRepository
    {
        /// <summary>
        /// May be null, in which case both builders return an empty list instead of calling it.
        /// </summary>
        protected readonly IDataCalculator Calculator;

        /// <summary>
        /// Runs once before the type is first used, so every ReadData call shares this
        /// configuration. Headers are lowercased before matching and blank lines are skipped.
        /// Numbers are parsed with the invariant culture, so "1.5" reads the same under any machine
        /// locale.
        /// </summary>
        static BaseRepository()
        {
            CsvConfiguration = new CsvConfiguration
            {
                PrepareHeaderForMatch = header => header.ToLowerInvariant(),
                IgnoreBlankLines = true,
                Delimiter = ",",
                CultureInfo = CultureInfo.InvariantCulture,
            };
            // Registering the maps by type lets GetRecords<T> pick the map for T.
            CsvConfiguration.RegisterClassMap<StandardMeasureMapper>();
            CsvConfiguration.RegisterClassMap<ZScoreMapper>();
            CsvConfiguration.RegisterClassMap<StandardParameterMapper>();
        }

        /// <summary>
        /// Calculator defaults to null, which leaves both builders returning empty lists;
        /// subclasses that read stored CSV tables need not pass one.
        /// </summary>
        protected BaseRepository(IDataCalculator calculator = null)
        {
            Calculator = calculator;
        }

        /// <summary>
        /// Each getter below returns a new empty list until a subclass overrides it, so callers get
        /// no rows rather than null.
        /// </summary>
        public virtual List<StandardMeasure> GetBirthWeightStandardsBoys()
        {
            return new List<StandardMeasure>();
        }

        public virtual List<ZScore> GetBirthWeightZScoresBoys()
        {
            return new List<ZScore>();
        }

        public virtual List<StandardMeasure> GetBirthWeightStandardsGirls()
        {
            return new List<StandardMeasure>();
        }

        public virtual List<ZScore> GetBirthWeightZScoresGirls()
        {
            return new List<ZScore>();
        }

        public virtual List<StandardMeasure> GetLengthStandardsBoys()
        {
            return new List<StandardMeasure>();
        }

        public virtual List<ZScore> GetLengthZScoresBoys()
        {
            return new List<ZScore>();
        }

        public virtual List<StandardMeasure> GetLengthStandardsGirls()
        {
            return new List<StandardMeasure>();
        }

        public virtual List<ZScore> GetLengthZScoresGirls()
        {
            return new List<ZScore>();
        }

        public virtual List<StandardMeasure> GetHeadCircumferenceStandardsBoys()
        {
            return new List<StandardMeasure>();
        }

        public virtual List<ZScore> GetHeadCircumferenceZScoresBoys()
        {
            return new List<ZScore>();
        }

        public virtual List<StandardMeasure> GetHeadCircumferenceStandardsGirls()
        {
            return new List<StandardMeasure>();
        }

        public virtual List<ZScore> GetHeadCircumferenceZScoresGirls()
        {
            return new List<ZScore>();
        }

        public virtual List<StandardMeasure> GetBiparietalDiameterStandardsBoys()
        {
            return new List<StandardMeasure>();
        }

        public virtual List<ZScore> GetBiparietalDiameterZScoresBoys()
        {
            return new List<ZScore>();
        }

        public virtual List<StandardMeasure> GetBiparietalDiameterStandardsGirls()
        {
            return new List<StandardMeasure>();
        }

        public virtual List<ZScore> GetBiparietalDiameterZScoresGirls()
        {
            return new List<ZScore>();
        }

        public virtual List<StandardMeasure> GetOccipitofrontalDiameterStandardsBoys()
        {
            return new List<StandardMeasure>();
        }

        public virtual List<ZScore> GetOccipitofrontalDiameterZScoresBoys()
        {
            return new List<ZScore>();
        }

        public virtual List<StandardMeasure> GetOccipitofrontalDiameterStandardsGirls()
        {
            return new List<StandardMeasure>();
        }

        public virtual List<ZScore> GetOccipitofrontalDiameterZScoresGirls()
        {
            return new List<ZScore>();
        }

        public virtual List<StandardMeasure> GetAbdominalCircumferenceStandardsBoys()
        {
            return new List<StandardMeasure>();
        }

        public virtual List<ZScore> GetAbdominalCircumferenceZScoresBoys()
        {
            return new List<ZScore>();
        }

        public virtual List<StandardMeasure> GetAbdominalCircumferenceStandardsGirls()
        {
            return new List<StandardMeasure>();
        }

        public virtual List<ZScore> GetAbdominalCircumferenceZScoresGirls()
        {
            return new List<ZScore>();
        }

        public virtual List<StandardMeasure> GetFemurLengthStandardsBoys()
        {
            return new List<StandardMeasure>();
        }

        public virtual List<ZScore> GetFemurLengthZScoresBoys()
        {
            return new List<ZScore>();
        }

        public virtual List<StandardMeasure> GetFemurLengthStandardsGirls()
        {
            return new List<StandardMeasure>();
        }

        public virtual List<ZScore> GetFemurLengthZScoresGirls()
        {
            return new List<ZScore>();
        }

        /// <summary>
        /// Returns a new string-keyed empty dictionary until it is overridden.
        /// </summary>
        public virtual Dictionary<string, StandardParameter> GetMeasures()
        {
            return new Dictionary<string, StandardParameter>();
        }

        /// <summary>
        /// Gives the first and last whole gestational week, both inclusive; each builder queries it
        /// once per build and loops from Item1 to Item2.
        /// </summary>
        public abstract Tuple<int, int> GetGestationalWeekRange();

        /// <summary>
        /// Assigned only in the static constructor; ReadData passes it to every CsvReader.
        /// </summary>
        protected static readonly CsvConfiguration CsvConfiguration;

        /// <summary>
        /// Reads an embedded resource from this class's assembly, so the argument must be the full
        /// manifest resource name. If no resource matches, GetManifestResourceStream returns null
        /// and the StreamReader constructor throws ArgumentNullException.
        /// </summary>
        protected static List<T> ReadData<T>(string resource)
        {
            var assembly = typeof(BaseRepository).GetTypeInfo().Assembly;
            using (var stream = assembly.GetManifestResourceStream(resource))
            {
                using (var reader = new StreamReader(stream))
                {
                    using (var csvReader = new CsvReader(reader, CsvConfiguration))
                    {
                        // ToList reads every record before the readers are disposed. GetRecords is
                        // lazy, so returning the bare enumerable would read from a closed stream.
                        return csvReader.GetRecords<T>().ToList();
                    }
                }
            }
        }

        /// <summary>
        /// Builds a centile table with seven rows per whole week. A range of 24 to 42 gives 19
        /// weeks × 7 = 133 rows, from "24+0" to "42+6". Each row makes seven calculator calls, one
        /// per centile.
        /// </summary>
        protected virtual List<StandardMeasure> BuildCentileStandards(Gender gender, MeasureType type)
        {
            if (Calculator == null)
            {
                // With no calculator, a new empty list is returned without asking for the week
                // range.
                return new List<StandardMeasure>();
            }

            var results = new List<StandardMeasure>();

            var gestationalWeekRange = GetGestationalWeekRange();
            // Both ends are inclusive. If Item1 exceeds Item2, the loop never runs and the list
            // stays empty.
            for (var i = gestationalWeekRange.Item1; i <= gestationalWeekRange.Item2; i++)
            {
                var standardMeasure = new StandardMeasure();
                // This is the day-0 row, and i goes to the calculator as the whole week.
                standardMeasure.GestationalAge = string.Format("{0}+{1}", i, 0);
                standardMeasure.Third = Calculator.ComputeStandardForCentile(Centile.C3, i, gender, type);
                standardMeasure.Fifth = Calculator.ComputeStandardForCentile(Centile.C5, i, gender, type);
                standardMeasure.Tenth = Calculator.ComputeStandardForCentile(Centile.C10, i, gender, type);
                standardMeasure.Fiftieth = Calculator.ComputeStandardForCentile(Centile.C50, i, gender, type);
                standardMeasure.Ninetieth = Calculator.ComputeStandardForCentile(Centile.C90, i, gender, type);
                standardMeasure.NinetyFifth = Calculator.ComputeStandardForCentile(Centile.C95, i, gender, type);
                standardMeasure.NinetySeventh = Calculator.ComputeStandardForCentile(Centile.C97, i, gender, type);
                results.Add(standardMeasure);

                // Days 1 to 6 fill in between whole weeks, including after the last week, so the
                // table ends at Item2+6 rather than Item2+0.
                for (var j = 1; j < 7; j++)
                {
                    var decimalMeasure = new StandardMeasure();
                    // Fractional week: i=30 and j=3 give (210+3)/7 ≈ 30.4286. The 7d literals
                    // force double arithmetic; with ints the division would truncate back to 30.
                    var week = (i * 7d + j) / 7d;
                    decimalMeasure.GestationalAge = string.Format("{0}+{1}", i, j);
                    decimalMeasure.Third = Calculator.ComputeStandardForCentile(Centile.C3, week, gender, type);
                    decimalMeasure.Fifth = Calculator.ComputeStandardForCentile(Centile.C5, week, gender, type);
                    decimalMeasure.Tenth = Calculator.ComputeStandardForCentile(Centile.C10, week, gender, type);
                    decimalMeasure.Fiftieth = Calculator.ComputeStandardForCentile(Centile.C50, week, gender, type);
                    decimalMeasure.Ninetieth = Calculator.ComputeStandardForCentile(Centile.C90, week, gender, type);
                    decimalMeasure.NinetyFifth = Calculator.ComputeStandardForCentile(Centile.C95, week, gender, type);
                    decimalMeasure.NinetySeventh = Calculator.ComputeStandardForCentile(Centile.C97, week, gender, type);
                    results.Add(decimalMeasure);
                }
            }

            // Rows come out in ascending age order, with day 0 before days 1 to 6 of each week.
            return results;
        }

        /// <summary>
        /// Follows the same walk as BuildCentileStandards but fills the seven z-score columns from
        /// -3 to +3 instead of centiles; a null Calculator yields an empty list.
        /// </summary>
        protected virtual List<ZScore> BuildZScoreStandards(Gender gender, MeasureType type)
        {
            if (Calculator == null)
            {
                return new List<ZScore>();
            }

            var results = new List<ZScore>();

            var gestationalWeekRange = GetGestationalWeekRange();
            for (var i = gestationalWeekRange.Item1; i <= gestationalWeekRange.Item2; i++)
            {
                var zScoreMeasure = new ZScore();
                zScoreMeasure.GestationalAge = string.Format("{0}+{1}", i, 0);
                // The assignment order differs from the column order, but each property is set
                // once, so the row still matches the -3 to +3 order of Data.
                zScoreMeasure.Minus1 = Calculator.ComputeStandardForZScore(Math.ZScore.Minus1, i, gender, type);
                zScoreMeasure.Minus2 = Calculator.ComputeStandardForZScore(Math.ZScore.Minus2, i, gender, type);
                zScoreMeasure.Minus3 = Calculator.ComputeStandardForZScore(Math.ZScore.Minus3, i, gender, type);
                zScoreMeasure.Zero = Calculator.ComputeStandardForZScore(Math.ZScore.Zero, i, gender, type);
                zScoreMeasure.Plus1 = Calculator.ComputeStandardForZScore(Math.ZScore.Plus1, i, gender, type);
                zScoreMeasure.Plus2 = Calculator.ComputeStandardForZScore(Math.ZScore.Plus2, i, gender, type);
                zScoreMeasure.Plus3 = Calculator.ComputeStandardForZScore(Math.ZScore.Plus3, i, gender, type);
                results.Add(zScoreMeasure);

                for (var j = 1; j < 7; j++)
                {
                    var zScoreDecimalMeasure = new ZScore();
                    // Uses the same fractional week as the centile builder: i=25 and j=6 give
                    // 181/7 ≈ 25.857.
                    var week = (i * 7d + j) / 7d;
                    // The label "25+6" parses back through ZScore.Age to 181 days, which matches
                    // the week value times 7.
                    zScoreDecimalMeasure.GestationalAge = string.Format("{0}+{1}", i, j);
                    zScoreDecimalMeasure.Minus1 = Calculator.ComputeStandardForZScore(Math.ZScore.Minus1, week, gender, type);
                    zScoreDecimalMeasure.Minus2 = Calculator.ComputeStandardForZScore(Math.ZScore.Minus2, week, gender, type);
                    zScoreDecimalMeasure.Minus3 = Calculator.ComputeStandardForZScore(Math.ZScore.Minus3, week, gender, type);
                    zScoreDecimalMeasure.Zero = Calculator.ComputeStandardForZScore(Math.ZScore.Zero, week, gender, type);
                    zScoreDecimalMeasure.Plus1 = Calculator.ComputeStandardForZScore(Math.ZScore.Plus1, week, gender, type);
                    zScoreDecimalMeasure.Plus2 = Calculator.ComputeStandardForZScore(Math.ZScore.Plus2, week, gender, type);
                    zScoreDecimalMeasure.Plus3 = Calculator.ComputeStandardForZScore(Math.ZScore.Plus3, week, gender, type);
                    results.Add(zScoreDecimalMeasure);
                }
            }

            return results;
        }
    }
}
