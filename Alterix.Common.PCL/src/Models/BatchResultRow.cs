/*
 * Holds one row of batch results: an id, sex text, age and week, plus a value, z-score and centile
 * for each of seven measures, all nullable so a missing figure can be recorded. Derived properties
 * parse the sex into a Gender. They flag the row when age is missing or not positive, when the sex
 * is unrecognised, or when any of the seven measures lacks its value, z-score or centile.
 */
using System;
using Alterix.Common.PCL.Math;

namespace Alterix.Common.PCL.Models
{
    public class BatchResultRow
    {
        public string Id { get; set; }

        public string Sex { get; set; }

        public int? Age { get; set; }

        public int Week { get; set; }

        public double? Length { get; set; }

        public double? LengthZScore { get; set; }

        public double? LengthCentile { get; set; }

        public double? Weight { get; set; }

        public double? WeightZScore { get; set; }

        public double? WeightCentile { get; set; }

        public double? HeadCircumference { get; set; }

        public double? HeadCircumferenceZScore { get; set; }

        public double? HeadCircumferenceCentile { get; set; }

        public double? BiparietalDiameter { get; set; }

        public double? BiparietalDiameterZScore { get; set; }

        public double? BiparietalDiameterCentile { get; set; }

        public double? OccipitofrontalDiameter { get; set; }

        public double? OccipitofrontalDiameterZScore { get; set; }

        public double? OccipitofrontalDiameterCentile { get; set; }

        public double? AbdominalCircumference { get; set; }

        public double? AbdominalCircumferenceZScore { get; set; }

        public double? AbdominalCircumferenceCentile { get; set; }

        public double? FemurLength { get; set; }

        public double? FemurLengthZScore { get; set; }

        public double? FemurLengthCentile { get; set; }

        /// <summary>
        /// Matches "Male" or "Female" ignoring case; null, empty or any other text gives
        /// Gender.NotSet. For example, "FEMALE" is Female but "F" is NotSet.
        /// </summary>
        public Gender Gender => "Male".Equals(Sex, StringComparison.OrdinalIgnoreCase) ? Gender.Male : "Female".Equals(Sex, StringComparison.OrdinalIgnoreCase) ? Gender.Female : Gender.NotSet;

        /// <summary>
        /// An age of 0 or below counts as an error, just as a missing age does.
        /// </summary>
        public bool HasAgeError => !Age.HasValue || Age.Value <= 0;

        public bool HasGenderError => Gender == Gender.NotSet;

        public bool HasLengthError => !Length.HasValue || !LengthCentile.HasValue || !LengthZScore.HasValue;

        public bool HasWeightError => !Weight.HasValue || !WeightCentile.HasValue || !WeightZScore.HasValue;

        public bool HasHeadCircumferenceError => !HeadCircumference.HasValue || !HeadCircumferenceCentile.HasValue || !HeadCircumferenceZScore.HasValue;

        public bool HasBiparietalDiameterError => !BiparietalDiameter.HasValue || !BiparietalDiameterCentile.HasValue || !BiparietalDiameterZScore.HasValue;

        public bool HasOccipitofrontalDiameterError => !OccipitofrontalDiameter.HasValue || !OccipitofrontalDiameterCentile.HasValue || !OccipitofrontalDiameterZScore.HasValue;

        public bool HasAbdominalCircumferenceError => !AbdominalCircumference.HasValue || !AbdominalCircumferenceCentile.HasValue || !AbdominalCircumferenceZScore.HasValue;

        public bool HasFemurLengthError => !FemurLength.HasValue || !FemurLengthCentile.HasValue || !FemurLengthZScore.HasValue;

        /// <summary>
        /// All seven measures must have value, z-score and centile for HasError to be false, so a
        /// row with only weight, length and head circumference filled still reports an error.
        /// </summary>
        public bool HasError => HasAgeError || 
                                HasGenderError || 
                                HasLengthError || 
                                HasWeightError ||
                                HasHeadCircumferenceError ||
                                HasBiparietalDiameterError ||
                                HasOccipitofrontalDiameterError ||
                                HasAbdominalCircumferenceError ||
                                HasFemurLengthError;
    }
}
