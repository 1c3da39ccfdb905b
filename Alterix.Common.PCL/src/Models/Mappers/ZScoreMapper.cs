/*
 * Binds the CSV columns "Gestational age" and "-3" through "3" to ZScore properties for CsvHelper.
 */
using CsvHelper.Configuration;

namespace Alterix.Common.PCL.Models.Mappers
{
    public sealed class ZScoreMapper : ClassMap<ZScore>
    {
        public ZScoreMapper()
        {
            // Kept as text because ZScore.Age later splits it on '+' into weeks and days.
            Map(m => m.GestationalAge).Name("Gestational age");
            Map(m => m.Minus3).Name("-3");
            Map(m => m.Minus2).Name("-2");
            Map(m => m.Minus1).Name("-1");
            Map(m => m.Zero).Name("0");
            Map(m => m.Plus1).Name("1");
            Map(m => m.Plus2).Name("2");
            Map(m => m.Plus3).Name("3");
        }
    }
}
