/*
 * Holds one row of z-score values from -3 to +3 for a gestational age written as weeks+days. It
 * exposes that age in days and the values as an ordered array.
 */
using System;

namespace Alterix.Common.PCL.Models
{
    public class ZScore
    {
        public string GestationalAge { get; set; }

        public int Age
        {
            get
            {
                // "30+2" gives 30*7+2 = 212 days. Text without '+' or with non-numeric parts
                // throws.
                var values = GestationalAge.Split('+');
                return int.Parse(values[0]) * 7 + int.Parse(values[1]);
            }
        }

        public decimal Minus3 { get; set; }

        public decimal Minus2 { get; set; }

        public decimal Minus1 { get; set; }

        public decimal Zero { get; set; }

        public decimal Plus1 { get; set; }

        public decimal Plus2 { get; set; }

        public decimal Plus3 { get; set; }

        public decimal[] Data
        {
            get
            {
                // A new array on each call, ordered from -3 to +3.
                return new decimal[]
                {
                    Minus3, 
                    Minus2, 
                    Minus1,
                    Zero,
                    Plus1,
                    Plus2,
                    Plus3,
                };
            }
        }
    }
}
