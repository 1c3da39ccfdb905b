/*
 * Turns one input DataRow into a BatchResultRow by copying its identifying fields and raw
 * measurements and adding a z-score and a centile for each of seven measures. Compute sends every
 * measurement through GetMeasureValues. That method asks the injected IScoreCalculator for both
 * numbers using the row's gestational age in weeks and its gender. A missing measurement gives
 * null for both scores without calling the calculator.
 */
using System;
using Alterix.Common.PCL.Math;
using Alterix.Common.PCL.Models;
using Alterix.Common.PCL.Readers;

namespace Alterix.Common.PCL.Services
{
    using DataRow = Models.DataRow;

    public class ComputeService : IComputeService
    {
        /// <summary>
        /// The only collaborator, shared by every Compute call, so the service keeps no per-row
        /// state.
        /// </summary>
        private readonly IScoreCalculator _scoreCalculator;

        public ComputeService(IScoreCalculator scoreCalculator)
        {
            _scoreCalculator = scoreCalculator;
        }

        public BatchResultRow Compute(DataRow row)
        {
            #region Computed values

            // Each result is a pair whose Item1 is the z-score and Item2 the centile; the object
            // initializer below relies on that order.
            var length = GetMeasureValues(MeasureType.Length, row.Length, row);

            var weight = GetMeasureValues(MeasureType.Weight, row.Weight, row);

            var headCircumference = GetMeasureValues(MeasureType.HeadCircumference, row.HeadCircumference, row);

            var biparietalDieameter = GetMeasureValues(MeasureType.BiparietalDiameter, row.BiparietalDiameter, row);

            var occipitofrontalDiameter = GetMeasureValues(MeasureType.OccipitofrontalDiameter, row.OccipitofrontalDiameter, row);

            var abdominalCircumference = GetMeasureValues(MeasureType.AbdominalCircumference, row.AbdominalCircumference, row);

            var femurLength = GetMeasureValues(MeasureType.FemurLength, row.FemurLength, row);

            #endregion

            // Age, Week and Sex are copied from GestationalAge, GestationalWeek and Sex. These are
            // not the GestationalAgeInWeeks and Gender fields the scores were computed from.
            return new BatchResultRow
            {
                #region Data

                Id = row.Id,
                Age = row.GestationalAge,
                Week = row.GestationalWeek,
                Sex = row.Sex,

                Length = row.Length,
                LengthZScore = length.Item1,
                LengthCentile = length.Item2,

                Weight = row.Weight,
                WeightZScore = weight.Item1,
                WeightCentile = weight.Item2,

                HeadCircumference = row.HeadCircumference,
                HeadCircumferenceZScore = headCircumference.Item1,
                HeadCircumferenceCentile = headCircumference.Item2,

                BiparietalDiameter = row.BiparietalDiameter,
                BiparietalDiameterZScore = biparietalDieameter.Item1,
                BiparietalDiameterCentile = biparietalDieameter.Item2,

                OccipitofrontalDiameter = row.OccipitofrontalDiameter,
                OccipitofrontalDiameterZScore = occipitofrontalDiameter.Item1,
                OccipitofrontalDiameterCentile = occipitofrontalDiameter.Item2,

                AbdominalCircumference = row.AbdominalCircumference,
                AbdominalCircumferenceZScore = abdominalCircumference.Item1,
                AbdominalCircumferenceCentile = abdominalCircumference.Item2,

                FemurLength = row.FemurLength,
                FemurLengthZScore = femurLength.Item1,
                FemurLengthCentile = femurLength.Item2

                #endregion
            };
        }

        private Tuple<double?, double?> GetMeasureValues(MeasureType measure, double? value, DataRow row)
        {
            // Example: a row with FemurLength null yields (null, null), so FemurLengthZScore and
            // FemurLengthCentile stay empty while the other measures are still scored.
            if (!value.HasValue) return new Tuple<double?, double?>(null, null);

            var zScore = _scoreCalculator.ComputeZScore(value.Value, row.GestationalAgeInWeeks, row.Gender, measure);

            // The calculator is called twice with the same arguments, once for each score. An
            // exception from either call is not caught here, so it leaves Compute and no result is
            // built for the row.
            var centile = _scoreCalculator.ComputeCentile(value.Value, row.GestationalAgeInWeeks, row.Gender, measure);

            return new Tuple<double?, double?>(zScore, centile);
        }
    }
}
