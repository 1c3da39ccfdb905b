/*
 * Inherits every table-building getter of VeryPretermRepository and changes only the reported week
 * range, which becomes 27 to 64.
 */
#region

using System;
using Alterix.Common.PCL.Math;

#endregion

namespace Alterix.Common.PCL.Readers
{
    public class PretermRepository : VeryPretermRepository
    {
        public PretermRepository(IDataCalculator calculator)
            : base(calculator)
        {
        }

        public override Tuple<int, int> GetGestationalWeekRange()
        {
            return new Tuple<int, int>(27, 64);
        }
    }
}
