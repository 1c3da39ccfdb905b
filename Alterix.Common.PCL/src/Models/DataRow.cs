using System;

namespace Alterix.Common.PCL.Models
{
    /// <summary>
    /// A row of data read from the input file.
    /// </summary>
    public class DataRow
    {
        public DataRow()
        {
        }

        public string Id { get; set; }

        public string Sex { get; set; }

        public int GestationalAge { get; set; }

        public int GestationalWeek { get; set; }

        public int GestationalDay { get; set; }

        public double? Weight { get; set; }

        public double? Length { get; set; }

        public double? HeadCircumference { get; set; }

        public double? BiparietalDiameter { get; set; }

        public double? OccipitofrontalDiameter { get; set; }

        public double? AbdominalCircumference { get; set; }

        public double? FemurLength { get; set; }

        /// <summary>
        /// The match ignores case, so "male" and "MALE" both count as Male; a null or any other
        /// text gives NotSet.
        /// </summary>
        public Gender Gender => "Male".Equals(Sex, StringComparison.OrdinalIgnoreCase)
                                    ? Gender.Male
                                    : "Female".Equals(Sex, StringComparison.OrdinalIgnoreCase)
                                        ? Gender.Female
                                        : Gender.NotSet;

        /// <summary>
        /// Converts week plus day into fractional weeks, e.g. 38 weeks 3 days gives (266 + 3) / 7 =
        /// 38.43.
        /// </summary>
        public double GestationalAgeInWeeks => (GestationalWeek * 7 + GestationalDay) / 7.0;

        /// <summary>
        /// Not mapped from the file, so it keeps its default until set in code.
        /// </summary>
        public bool IsValid { get; set; }
    }
}
