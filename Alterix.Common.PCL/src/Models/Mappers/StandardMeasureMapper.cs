/*
 * Reads a reference table of measurement centiles by gestational age, one StandardMeasure per row.
 */
namespace Alterix.Common.PCL.Models.Mappers
{
    using CsvHelper.Configuration;

    /// <summary>
    /// Map the standard measure table.
    /// </summary>
    public sealed class StandardMeasureMapper : ClassMap<StandardMeasure>
    {
        public StandardMeasureMapper()
        {
            this.Map(m => m.GestationalAge).Name("Gestational age");
            // Centile columns are matched by their ordinal headers, so "3rd" fills Third and
            // "97th" fills NinetySeventh. A header with different text will not bind.
            this.Map(m => m.Third).Name("3rd");
            this.Map(m => m.Fifth).Name("5th");
            this.Map(m => m.Tenth).Name("10th");
            this.Map(m => m.Fiftieth).Name("50th");
            this.Map(m => m.Ninetieth).Name("90th");
            this.Map(m => m.NinetyFifth).Name("95th");
            this.Map(m => m.NinetySeventh).Name("97th");
        }
    }
}
