/*
 * Contract that turns one input DataRow into one BatchResultRow.
 */
using Alterix.Common.PCL.Models;

namespace Alterix.Common.PCL.Services
{
    public interface IComputeService
    {
        BatchResultRow Compute(DataRow row);
    }
}
