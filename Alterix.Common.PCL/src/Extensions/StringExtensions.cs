/*
 * Looks up a string as a key in the Messages resources, in the current UI culture or in a named
 * culture; a missing key yields null.
 */
using System.Globalization;
using Alterix.Common.PCL.Resources;

namespace Alterix.Common.PCL.Extensions
{
    public static class StringExtensions
    {
        public static string GetTranslation(this string resourceKey)
        {
            return Messages.ResourceManager.GetString(resourceKey);
        }

        public static string GetTranslation(this string resourceKey, string cultureName)
        {
            return Messages.ResourceManager.GetString(resourceKey, new CultureInfo(cultureName));
        }
    }
}
