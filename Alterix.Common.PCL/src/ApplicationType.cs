/*
 * Bit flags for the four application types, which callers can combine with | and test; All joins
 * all four.
 */
#region

using System;

#endregion

namespace Alterix.Common.PCL
{
    [Flags]
    public enum ApplicationType
    {
        Fetal = 1,
        Preterm = 2,
        VeryPreterm = 4,
        NewBorn = 8,
        /// <summary>
        /// Every type together.
        /// </summary>
        All = Fetal | Preterm | VeryPreterm | NewBorn
    }
}
