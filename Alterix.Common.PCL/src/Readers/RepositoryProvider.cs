using Alterix.Common.PCL.Math;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alterix.Common.PCL.Readers
{
    /// <summary>
    /// Defines an object that provides readers based off a 
    /// selected application type
    /// </summary>
    public class RepositoryProvider : IRepositoryProvider
    {
        private readonly Dictionary<ApplicationType, IRepository> _readers;

        public RepositoryProvider()
        {
            // All four repositories and their calculator engines are built eagerly, once for each
            // provider.
            _readers = new Dictionary<ApplicationType, IRepository>
            {
                { ApplicationType.NewBorn, new NewBornRepository() },
                { ApplicationType.Fetal, new FetalRepository(new FetalDataCalculator(new FetalCalculatorEngine()))},
                { ApplicationType.VeryPreterm, new VeryPretermRepository(new VeryPretermDataCalculator(new VeryPretermCalculatorEngine()))},
                { ApplicationType.Preterm, new PretermRepository(new PretermDataCalculator(new PretermCalculatorEngine()))}
            };
        }

        /// <summary>
        /// Returns an <see cref="IRepository"/> based off of an Calculator Type
        /// </summary>
        /// <param name="type">The type of calculator</param>
        /// <returns>An <see cref="IRepository"/> based off of an Calculator Type</returns>
        public Tuple<ApplicationType, IRepository> GetRepository(ApplicationType type)
        {   
            // HasFlag also matches any entry whose flag value is zero, and First throws when no
            // entry matches.
            var item = (from r in _readers
                    where type.HasFlag(r.Key)
                    select r).First();

            // The returned key is the single matched entry, not the combined flags that were
            // passed in.
            return new Tuple<ApplicationType, IRepository>(item.Key, item.Value);
        }

        /// <summary>
        /// Returns an <see cref="IRepository"/> based off of an Calculator Type
        /// </summary>
        /// <param name="weekNumber">Length of gestation</param>
        /// <param name="type">The type of calculator</param>
        /// <returns>An <see cref="IRepository"/> based off of an Calculator Type</returns>
        public Tuple<ApplicationType, IRepository> GetRepository(int weekNumber, ApplicationType type = ApplicationType.NewBorn | ApplicationType.VeryPreterm)
        {
            // Only flagged entries are tried, in dictionary order, and the first whose inclusive
            // range holds the week wins. With no match, First throws InvalidOperationException.
            var item = (from r in _readers
                        where type.HasFlag(r.Key)
                        select r).First(r => 
                            r.Value.GetGestationalWeekRange().Item1 <= weekNumber && 
                            r.Value.GetGestationalWeekRange().Item2 >= weekNumber
                      );

            return new Tuple<ApplicationType, IRepository>(item.Key, item.Value);
        }

        /// <summary>
        /// Gets the minimum and maximum gestational range of an application type
        /// </summary>
        /// <param name="type">Application Type to check</param>
        /// <returns>The minimum and maximum gestational week range</returns>
        public Tuple<int, int> GetGestationalWeekRange(ApplicationType type = ApplicationType.NewBorn | ApplicationType.VeryPreterm)
        {
            // When no entry matches the type, Min and Max throw InvalidOperationException.
            var typeList = from r in _readers
                           where type.HasFlag(r.Key)
                           select r;

            // Both bounds come from different entries. When the ranges leave a gap, the method
            // still reports the outer span, so a week inside it can still make GetRepository
            // throw.
            int min = typeList.Min(r => r.Value.GetGestationalWeekRange().Item1);
            int max = typeList.Max(r => r.Value.GetGestationalWeekRange().Item2);

            return new Tuple<int, int>(min, max);
        }
    }
}
