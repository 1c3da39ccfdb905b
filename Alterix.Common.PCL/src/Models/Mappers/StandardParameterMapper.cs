/*
 * Binds the CSV columns GA, Anthro, mu, sigma, nu, tau and Sex to StandardParameter properties for
 * CsvHelper; GA must parse as an int.
 */
using CsvHelper.Configuration;

namespace Alterix.Common.PCL.Models.Mappers
{
    public sealed class StandardParameterMapper : ClassMap<StandardParameter>
    {
        public StandardParameterMapper()
        {
            Map(m => m.GestationlAge).Name("GA");
            Map(m => m.Type).Name("Anthro");
            Map(m => m.Mu).Name("mu");
            Map(m => m.Sigma).Name("sigma");
            Map(m => m.Nu).Name("nu");
            Map(m => m.Tau).Name("tau");
            Map(m => m.Sex).Name("Sex");
        }
    }
}
