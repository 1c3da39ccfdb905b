/*
 * Returns the compute service for a week number and application types.
 */
namespace Alterix.Common.PCL.Services
{
    public interface IServiceProvider
    {
        IComputeService GetComputeService(int weekNumber, ApplicationType type = ApplicationType.VeryPreterm | ApplicationType.NewBorn);
    }
}
