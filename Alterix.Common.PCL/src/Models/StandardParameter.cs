/*
 * Holds the mu, sigma, nu and tau values for one measure type, sex and gestational age.
 */
namespace Alterix.Common.PCL.Models
{
    public class StandardParameter
    {
        public string Key
        {
            // Joins the three with no separator: Type "HC", Sex "M" and age 280 give "HCM280".
            get { return string.Format("{0}{1}{2}", Type, Sex, GestationlAge); }
        }

        public string Type { get; set; }

        public double Mu { get; set; }

        public double Sigma { get; set; }

        public double Nu { get; set; }

        public double Tau { get; set; }

        public string Sex { get; set; }

        public int GestationlAge { get; set; }
    }
}
