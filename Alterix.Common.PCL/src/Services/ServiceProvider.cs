/*
 * Picks a compute service for a gestational week. The repository provider names the application
 * type for that week and type filter, and each known type gets a ComputeService over a
 * ScoreCalculator with its own engine.
 */
#region

using System;
using Alterix.Common.PCL.Math;
using Alterix.Common.PCL.Readers;

#endregion

namespace Alterix.Common.PCL.Services
{
    public class ServiceProvider : IServiceProvider
    {
        private readonly IRepositoryProvider _repositories;

        public ServiceProvider(IRepositoryProvider repositories)
        {
            _repositories = repositories;
        }

        public IComputeService GetComputeService(int weekNumber,
            ApplicationType type = ApplicationType.VeryPreterm | ApplicationType.NewBorn)
        {
            var repository = _repositories.GetRepository(weekNumber, type);
            // Only the newborn engine receives the repository that was found. A returned type
            // matching no single case, such as a combined flag, falls through to the
            // ArgumentException.
            switch (repository.Item1)
            {
                case ApplicationType.Fetal:
                    return new ComputeService(new ScoreCalculator(new FetalCalculatorEngine()));
                case ApplicationType.VeryPreterm:
                    return new ComputeService(new ScoreCalculator(new VeryPretermCalculatorEngine()));
                case ApplicationType.Preterm:
                    return new ComputeService(new ScoreCalculator(new PretermCalculatorEngine()));
                case ApplicationType.NewBorn:
                    return new ComputeService(new ScoreCalculator(new NewBornCalculatorEngine(repository.Item2)));
            }

            throw new ArgumentException("Unknown application type");
        }
    }
}
