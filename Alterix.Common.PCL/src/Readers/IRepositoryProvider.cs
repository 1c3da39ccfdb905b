/*
 * Selects an IRepository by ApplicationType, or by week number among types passed as combined
 * flags (default VeryPreterm | NewBorn), and returns the chosen type alongside the repository.
 */
using System;

namespace Alterix.Common.PCL.Readers
{
    public interface IRepositoryProvider
    {
        Tuple<ApplicationType, IRepository> GetRepository(ApplicationType type);

        Tuple<ApplicationType, IRepository> GetRepository(int weekNumber, ApplicationType type = ApplicationType.VeryPreterm | ApplicationType.NewBorn);
        Tuple<int, int> GetGestationalWeekRange(ApplicationType type = ApplicationType.VeryPreterm | ApplicationType.NewBorn);
    }
}
