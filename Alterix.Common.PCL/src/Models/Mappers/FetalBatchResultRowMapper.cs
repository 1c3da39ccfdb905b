/*
 * Writes the same BatchResultRow type as BatchResultRowMapper, so the mapper chosen decides the
 * columns. Sex, Length and Weight are left out. The four fetal scan measurements follow head
 * circumference, each with its z-score and centile in the mapped order.
 */
namespace Alterix.Common.PCL.Models.Mappers
{
    using CsvHelper.Configuration;

    /// <summary>
    /// Map the values to output for batch jobs in a fetal study context.
    /// </summary>
    public sealed class FetalBatchResultRowMapper : ClassMap<BatchResultRow>
    {
        public FetalBatchResultRowMapper()
        {
            this.Map(m => m.Id);
            this.Map(m => m.Age);
            this.Map(m => m.HeadCircumference);
            // The standard "N4" format uses the culture's decimal and group separators, so large
            // values can carry group separators as well as four decimals.
            this.Map(m => m.HeadCircumferenceZScore).TypeConverterOption.Format("N4");
            // "N2" rounds the centile to two decimals, so 47.8361 becomes 47.84.
            this.Map(m => m.HeadCircumferenceCentile).TypeConverterOption.Format("N2");
            this.Map(m => m.BiparietalDiameter);
            this.Map(m => m.BiparietalDiameterZScore).TypeConverterOption.Format("N4");
            this.Map(m => m.BiparietalDiameterCentile).TypeConverterOption.Format("N2");
            this.Map(m => m.OccipitofrontalDiameter);
            this.Map(m => m.OccipitofrontalDiameterZScore).TypeConverterOption.Format("N4");
            this.Map(m => m.OccipitofrontalDiameterCentile).TypeConverterOption.Format("N2");
            this.Map(m => m.AbdominalCircumference);
            this.Map(m => m.AbdominalCircumferenceZScore).TypeConverterOption.Format("N4");
            this.Map(m => m.AbdominalCircumferenceCentile).TypeConverterOption.Format("N2");
            this.Map(m => m.FemurLength);
            this.Map(m => m.FemurLengthZScore).TypeConverterOption.Format("N4");
            this.Map(m => m.FemurLengthCentile).TypeConverterOption.Format("N2");
        }
    }
}
