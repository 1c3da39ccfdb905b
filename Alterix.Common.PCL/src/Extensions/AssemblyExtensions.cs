using System;
using System.Reflection;

namespace Alterix.Common.PCL.Extensions
{
    public static class AssemblyExtensions
    {
        public static string ProductTitle(this Assembly assembly)
        {
            return GetAttributeValue<AssemblyTitleAttribute>(assembly, a => a.Title);
        }

        public static string Version(this Assembly assembly)
        {
            var name = new AssemblyName(assembly.FullName);
            return name.Version.ToString();
        }

        public static string Description(this Assembly assembly)
        {
            return GetAttributeValue<AssemblyDescriptionAttribute>(assembly, a => a.Description);
        }

        public static string Product(this Assembly assembly)
        {
            return GetAttributeValue<AssemblyProductAttribute>(assembly, a => a.Product);
        }

        public static string Copyright(this Assembly assembly)
        {
            return GetAttributeValue<AssemblyCopyrightAttribute>(assembly, a => a.Copyright);
        }

        public static string Company(this Assembly assembly)
        {
            return GetAttributeValue<AssemblyCompanyAttribute>(assembly, a => a.Company);
        }

        private static string GetAttributeValue<TAttribute>(
            this Assembly assembly,
            Func<TAttribute, string> resolveFunc)
            where TAttribute : Attribute
        {
            // A missing attribute gives null rather than an exception, so each public getter
            // returns null when the assembly does not declare that attribute.
            var attribute = assembly.GetCustomAttribute<TAttribute>();
            return attribute != null ? resolveFunc(attribute) : null;
        }
    }
}
