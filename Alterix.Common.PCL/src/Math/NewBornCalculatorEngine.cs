/*
 * Scores measures against a stored table of distribution parameters rather than formulas. The
 * type, gender and ga select a row by string key, and the row's mu, sigma, nu and tau define a
 * two-piece Student t distribution. The upper-tail probability at the value is turned into a
 * z-score through the inverse standard normal CDF, and the centile is the normal CDF of that z as
 * a percentage. Only weight, length and head circumference have key prefixes; anything else
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Alterix.Common.PCL.Readers;
using MathNet.Numerics.Distributions;
using Alterix.Common.PCL.Models;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics;
    
namespace Alterix.Common.PCL.Math
{
    public class NewBornCalculatorEngine : ICalculatorEngine
    {
        /// <summary>
        /// Keyed by prefix + gender suffix + day count, such as "birthweightMale232", and filled
        /// once in the constructor from the repository's measures behind a read-only wrapper.
        /// </summary>
        private readonly IReadOnlyDictionary<string, StandardParameter> _parameters;

        public NewBornCalculatorEngine(IRepository repository)
        {
            _parameters = new ReadOnlyDictionary<string, StandardParameter>(repository.GetMeasures());
        }

        public double ComputeZScore(double value, double ga, Gender gender, MeasureType type)
        {
            double centile = ComputeCentileImpl(value, ga, gender, type);
            // ComputeCentileImpl returns the upper tail, so 1 - centile is the lower-tail
            // probability.
            return Normal.InvCDF(0, 1, 1 - centile);
        }

        public double ComputeCentile(double value, double ga, Gender gender, MeasureType type)
        {
            // Example: an upper tail of 0.5, such as a value at mu with nu = 1, gives z = 0 and a
            // centile of 50.
            var zScore = ComputeZScore(value, ga, gender, type);
            return Normal.CDF(0, 1, zScore) * 100;
        }

        /// <summary>
        /// Not used by the z-score or centile path of this engine, which reads the stored
        /// parameters instead.
        /// </summary>
        public double GetMedian(double ga, Gender gender, MeasureType type)
        {
          return 0;
        }

        public double GetStandardDeviation(double ga, Gender gender, MeasureType type)
        {
          return 0;
        }

        private double ComputeCentileImpl(double value, double ga, Gender gender, MeasureType type)
        {
            var prefix = string.Empty;
            switch (type) {
                case MeasureType.Weight:
                    prefix = "birthweight";
                    break;
                case MeasureType.Length:
                    prefix = "birth length";
                    break;
                case MeasureType.HeadCircumference:
                    prefix = "birth HC";
                    break;
                default:
                    throw new ArgumentException("Unsupported meassure type");
            }

            var suffix = string.Empty;
            switch (gender) {
                case Gender.Male:
                    suffix = "Male";
                    break;
                case Gender.Female:
                    suffix = "Female";
                    break;
            }

            // ga * 7 converts weeks to days for the key. Written with 15 significant digits, so
            // that a whole day such as (232 / 7.0) * 7 reads "232", as the stored key does.
            var key = $"{prefix}{suffix}{ga * 7:G15}";
            if (!_parameters.ContainsKey(key))
            {
                // An unset gender or a day without a stored parameter row has no standard.
                throw new ArgumentException("No newborn standard for " + key);
            }

            var parameter = _parameters[key];
            return CumulativeDistribution(value, parameter.Mu, parameter.Sigma, parameter.Nu, parameter.Tau, false, false);
        }

         /// <summary>
         /// Two-piece scaled t: below mu the t CDF is taken at nu·(q − mu)/sigma, and at or above
         /// mu it is taken at (q − mu)/(sigma·nu). Both pieces are weighted so they meet at 1/(1 +
         /// nu²) when q = mu. With nu = 1 the shape is a symmetric t, so q = mu gives 0.5. With
         /// lowerTail false the result is 1 − cdf, logged if isLog is set.
         /// </summary>
         private double CumulativeDistribution(double q , double mu, double sigma, double nu , double tau, bool lowerTail, bool isLog)
         {
             if (sigma < 0) throw new Exception("sigma must be positive");
             if (nu <= 0) throw new Exception("nu must be positive");
             if (tau < 0) throw new Exception("tau must be positive");

             double cdf = 0;

             if (q < mu) 
             {
                 cdf = 2 * CumulativeProbability((nu * (q - mu) / sigma), tau);
             }
             else 
             {
                cdf = 1 + 2 * nu * nu * (CumulativeProbability(((q - mu) / (sigma * nu)), tau) - 0.5);
             }

             // Dividing by 1 + nu² makes the whole function run from 0 to 1. The lower piece ends
             // at 2·0.5/(1 + nu²), and the upper piece tends to (1 + nu²)/(1 + nu²) as q grows.
             cdf = cdf / (1 + nu * nu);

             if(!lowerTail)
             {
                 if (isLog) 
                 {
                     cdf = System.Math.Log(1 - cdf);
                 }
                 else 
                 {
                     cdf = 1 - cdf;
                 }
             }
             else if (isLog)
             {
                 cdf = System.Math.Log(cdf);
             }

             return cdf;
         }

         private double CumulativeProbability(double x, double degreesOfFreedom)
         {
           double result;
           // x = 0 is the centre of the distribution, where each side holds exactly half the mass.
           if (x == 0) 
           {
               result = 0.5;
           }
           else 
           {
               var shape = 0.5 * degreesOfFreedom;
               var ratio = degreesOfFreedom / (degreesOfFreedom + x*x);
               var betaValue = SpecialFunctions.BetaRegularized(shape, 0.5, ratio);
                  
               if (x < 0) 
               {
                   result = 0.5 * betaValue;
               }
               else 
               {
                   result = 1 - 0.5 * betaValue;
               }
           }
           return result;
         }
    }
}
