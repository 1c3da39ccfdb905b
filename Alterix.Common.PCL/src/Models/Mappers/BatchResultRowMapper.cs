/*
 * Writes batch result rows to CSV, putting each measurement next to its z-score and centile.
 * CsvHelper writes the columns in the order they are mapped here. Since no Name is given, each
 * header is the property name.
 */
namespace Alterix.Common.PCL.Models.Mappers
{
    using CsvHelper.Configuration;

    /// <summary>
    /// Map the values to output in the CSV files for batch jobs.
    /// </summary>
    public sealed class BatchResultRowMapper : ClassMap<BatchResultRow>
    {
        public BatchResultRowMapper()
        {
            this.Map(m => m.Id);
            this.Map(m => m.Age);
            this.Map(m => m.Sex);
            this.Map(m => m.Length);
            // "N4" rounds to four decimals, so a z-score of -1.234567 is written as -1.2346.
            this.Map(m => m.LengthZScore).TypeConverterOption.Format("N4");
            this.Map(m => m.LengthCentile).TypeConverterOption.Format("N2");
            this.Map(m => m.Weight);
            this.Map(m => m.WeightZScore).TypeConverterOption.Format("N4");
            this.Map(m => m.WeightCentile).TypeConverterOption.Format("N2");
            this.Map(m => m.HeadCircumference);
            this.Map(m => m.HeadCircumferenceZScore).TypeConverterOption.Format("N4");
            this.Map(m => m.HeadCircumferenceCentile).TypeConverterOption.Format("N2");
        }
    }
}
