using System;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;

namespace Ixdalin.Omneo.Helpers
{
    public static class AssemblyExtensions
    {
        [Obsolete("Use the method accepting a string instead")]
        public static FileVersionInfo GetFileVersion(this Assembly assembly)
        {
            // A null assembly yields null. An assembly with an empty Location also ends in null,
            // through the string overload's empty-path check.
            return (assembly == null) ? null : GetFileVersion(assembly.Location);
        }

        public static FileVersionInfo GetFileVersion(this string fileName)
        {
            FileVersionInfo fileVersionInfo = null;
            // Null or empty paths return null instead of reaching FileVersionInfo.GetVersionInfo,
            // which throws for a file that does not exist.
            if (!string.IsNullOrEmpty(fileName))
            {
                fileVersionInfo = FileVersionInfo.GetVersionInfo(fileName);
            }
            return fileVersionInfo;
        }

        [Obsolete("Use the method accepting a string instead")]
        public static string GetVersionString(this Assembly assembly)
        {
            // Returns null for a null assembly, while the string overload returns an empty string
            // for a null or empty path.
            return (assembly == null) ? null : GetVersionString(assembly.Location);
        }

        public static string GetVersionString(this string fileName)
        {
            // Starts empty, so a null or empty path gives an empty string rather than null.
            string asmVersion = string.Empty;
            var versionInfo = GetFileVersion(fileName);
            if (versionInfo != null)
            {
                // A major part above 2000 gets a four-digit minor part, otherwise two digits, and
                // the build part is always padded to four. For example, 2017, 3, 12 gives
                // "2017.0003.0012", while 5, 3, 12 gives "5.03.0012". The revision part is never
                // included.
                if (versionInfo.FileMajorPart > 2000)
                {
                    asmVersion = string.Format(CultureInfo.InvariantCulture,
                                               "{0}.{1:D4}.{2:D4}", versionInfo.FileMajorPart,
                                               versionInfo.FileMinorPart, versionInfo.FileBuildPart);
                }
                else
                {
                    asmVersion = string.Format(CultureInfo.InvariantCulture,
                                               "{0}.{1:D2}.{2:D4}", versionInfo.FileMajorPart,
                                               versionInfo.FileMinorPart, versionInfo.FileBuildPart);
                }
            }
            return asmVersion;
        }

        public static string GetTitle(this Assembly assembly)
        {
            if (null == assembly)
            {
                throw new ArgumentNullException("assembly");
            }
            var asmProductTitle = string.Empty;
            // Inherit is false, so only attributes declared on this assembly are searched. Only
            // the first returned attribute is used, and an absent attribute leaves the empty
            // string.
            var attributes = assembly.GetCustomAttributes(typeof (AssemblyTitleAttribute), false);
            if (attributes.Length > 0)
            {
                asmProductTitle = ((AssemblyTitleAttribute) attributes[0]).Title;
            }
            return asmProductTitle;
        }

        public static string GetDescription(this Assembly assembly)
        {
            // Unlike the obsolete version overloads, the attribute getters throw on null instead
            // of returning a default.
            if (null == assembly)
            {
                throw new ArgumentNullException("assembly");
            }
            var asmProductDescription = string.Empty;
            var attributes = assembly.GetCustomAttributes(typeof (AssemblyDescriptionAttribute), false);
            if (attributes.Length > 0)
            {
                asmProductDescription = ((AssemblyDescriptionAttribute) attributes[0]).Description;
            }
            return asmProductDescription;
        }

        public static string GetCopyright(this Assembly assembly)
        {
            if (null == assembly)
            {
                throw new ArgumentNullException("assembly");
            }
            var asmCopyRight = string.Empty;
            var attributes = assembly.GetCustomAttributes(typeof (AssemblyCopyrightAttribute), false);
            if (attributes.Length > 0)
            {
                asmCopyRight = ((AssemblyCopyrightAttribute) attributes[0]).Copyright;
            }
            return asmCopyRight;
        }

        public static string GetCompany(this Assembly assembly)
        {
            if (null == assembly)
            {
                throw new ArgumentNullException("assembly");
            }
            var asmCompany = string.Empty;
            var attributes = assembly.GetCustomAttributes(typeof (AssemblyCompanyAttribute), false);
            if (attributes.Length > 0)
            {
                asmCompany = ((AssemblyCompanyAttribute) attributes[0]).Company;
            }
            return asmCompany;
        }
    }
}
