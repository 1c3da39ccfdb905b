/*
 * Sex values, where NotSet is -1, separate from Male 0 and Female 1.
 */
namespace Alterix.Common.PCL
{
    public enum Gender
    {
        NotSet = -1,
        Male = 0,
        Female
    }
}
