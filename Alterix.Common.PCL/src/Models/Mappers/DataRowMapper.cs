/*
 * Fills DataRow from input CSV columns, matching them by header name. GestationalWeek,
 * GestationalDay and IsValid are not mapped here, so reading leaves them at their default values.
 */
namespace Alterix.Common.PCL.Models.Mappers
{
    using CsvHelper.Configuration;

    /// <summary>
    /// Map a row of data to its fields.
    /// </summary>
    public sealed class DataRowMapper : ClassMap<DataRow>
    {
        public DataRowMapper()
        {
            this.Map(m => m.Id).Name("Id");
            this.Map(m => m.Weight).Name("Weight");
            this.Map(m => m.Length).Name("Length");
            this.Map(m => m.HeadCircumference).Name("HeadCircumference");

            this.Map(m => m.BiparietalDiameter).Name("BiparietalDiameter");
            this.Map(m => m.OccipitofrontalDiameter).Name("OccipitofrontalDiameter");
            this.Map(m => m.AbdominalCircumference).Name("AbdominalCircumference");
            this.Map(m => m.FemurLength).Name("FemurLength");

            this.Map(m => m.Sex).Name("Sex");
            // Either header is accepted, so a file may label this column "Gestational age" or
            // "GA".
            this.Map(m => m.GestationalAge).Name("Gestational age", "GA");
        }
    }
}
