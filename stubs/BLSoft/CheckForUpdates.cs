// Stand-in for the maker's BLSoft library, which can't be had: the update server is the file updates.xml beside the program.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace BLSoft
{
    public static class CheckForUpdates
    {
        internal static XElement ReadFile()
        {
            return XElement.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "updates.xml"));
        }

        private static string ProductValue(string product, string name)
        {
            XElement entry = ReadFile().Elements("Product").FirstOrDefault(p => (string)p.Attribute("name") == product);
            return entry == null ? string.Empty : (string)entry.Attribute(name) ?? string.Empty;
        }

        /// <summary>
        /// A product that isn't listed is not up to date.
        /// </summary>
        public static bool IsUpToDate(string product, string version)
        {
            string current = GetCurrentVersion(product);
            return current.Length > 0 && new Version(version) >= new Version(current);
        }

        public static string GetCurrentVersion(string product)
        {
            return ProductValue(product, "version");
        }

        public static string GetInstallerURL(string product)
        {
            return ProductValue(product, "installer");
        }

        public static string GetReleaseNotesURL(string product)
        {
            return ProductValue(product, "releaseNotes");
        }
    }
}
