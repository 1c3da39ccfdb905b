/*
 * Holds one row of centile values for a gestational age written as weeks+days. It exposes that age
 * in days and the centiles as an ordered array.
 */
using System;

namespace Alterix.Common.PCL.Models
{
    public class StandardMeasure
    {
        public string GestationalAge { get; set; }

        public int Age
        {
            get { 
                // "24+3" gives 24*7+3 = 171 days. Text without '+' throws
                // IndexOutOfRangeException, non-numeric parts throw FormatException, and null text
                // throws NullReferenceException.
                var values = GestationalAge.Split('+'); 
                return int.Parse(values[0]) * 7 + int.Parse(values[1]);
            }
        }

        public decimal Third { get; set; }

        public decimal Fifth { get; set; }

        public decimal Tenth { get; set; }

        public decimal Fiftieth { get; set; }

        public decimal Ninetieth { get; set; }

        public decimal NinetyFifth { get; set; }

        public decimal NinetySeventh { get; set; }

        public decimal[] Data
        {
            get
            {
                // A new array on each call, ordered from the 3rd to the 97th centile.
                return new decimal[]
                {
                    Third, 
                    Fifth, 
                    Tenth,
                    Fiftieth,
                    Ninetieth,
                    NinetyFifth,
                    NinetySeventh,
                };
            }
        }
    }
}
