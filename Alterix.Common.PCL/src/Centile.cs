/*
 * Holds optional decimal birth weight, head circumference and length values; marked obsolete.
 */
using System;

namespace Alterix.Common.PCL
{
    [Obsolete]
    public class Centile
    {
        public decimal? BirthWeight { get; set; }
        public decimal? HeadCircumference { get; set; }
        public decimal? Length { get; set; }
    }
}
