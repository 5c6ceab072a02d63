/*
 * Holds the program's settings as static fields with defaults, and moves them to and from
 * preferences.xml in dataDir. ReadPreferences overwrites only the fields whose elements it finds,
 * and WritePreferences saves every field. The element names in the two methods must match, or a
 * setting is lost across a save and a load.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

namespace ElectionParser
{
    /// <summary>
    /// The preferences, kept in an XML file in dataDir.
    /// </summary>
    public static class Globals
    {
        // dataDir ends with a separator, so that dataDir + "\\logs" names the logs folder under Mono too
        public static string dataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Application.ProductName) + Path.DirectorySeparatorChar;
        /// <summary>
        /// These initializers are the values ReadPreferences falls back on.
        /// </summary>
        public static string MySQLServer = "localhost";
        public static int MySQLPort = 3306;
        public static string MySQLUserid = "elector";
        public static string MySQLPassword = "elector";
        public static string DatabaseName = "election_on";
        public static DateTime electionDate = DateTime.Today;
        public static string url = string.Empty;
        public static string resultsUrl = string.Empty;
        public static string apikey = string.Empty;
        public static int datafeedReadFrequency = 30; // seconds
        public static bool ignoreManualOverrides;
        public static bool writeTimelineData = true;

        private static string PrefsFile
        {
            get { return Path.Combine(dataDir, "preferences.xml"); }
        }

        /// <summary>
        /// A missing file, or a missing element, leaves the default in place.
        /// </summary>
        public static void ReadPreferences()
        {
            if (!File.Exists(PrefsFile)) { return; }
            // XElement.Load throws on a malformed file; nothing here catches it.
            XElement prefs = XElement.Load(PrefsFile);
            // The explicit string cast of a missing element gives null, so ?? keeps the current
            // value.
            MySQLServer = (string)prefs.Element("MySQLServer") ?? MySQLServer;
            // Nullable casts give null for a missing element but throw FormatException for text
            // that doesn't parse, e.g. a port of abc.
            MySQLPort = (int?)prefs.Element("MySQLPort") ?? MySQLPort;
            MySQLUserid = (string)prefs.Element("MySQLUserid") ?? MySQLUserid;
            MySQLPassword = (string)prefs.Element("MySQLPassword") ?? MySQLPassword;
            DatabaseName = (string)prefs.Element("DatabaseName") ?? DatabaseName;
            electionDate = (DateTime?)prefs.Element("electionDate") ?? electionDate;
            url = (string)prefs.Element("url") ?? url;
            resultsUrl = (string)prefs.Element("resultsUrl") ?? resultsUrl;
            apikey = (string)prefs.Element("apikey") ?? apikey;
            datafeedReadFrequency = (int?)prefs.Element("datafeedReadFrequency") ?? datafeedReadFrequency;
            ignoreManualOverrides = (bool?)prefs.Element("ignoreManualOverrides") ?? ignoreManualOverrides;
            writeTimelineData = (bool?)prefs.Element("writeTimelineData") ?? writeTimelineData;
        }

        public static void WritePreferences()
        {
            // CreateDirectory does nothing if the folder exists; Save needs the folder to be
            // there.
            Directory.CreateDirectory(dataDir);
            // XElement writes the DateTime and bool values in XML Schema form, which the nullable
            // casts in ReadPreferences parse back. electionDate is saved as its Date only.
            new XElement("Preferences",
                new XElement("MySQLServer", MySQLServer),
                new XElement("MySQLPort", MySQLPort),
                new XElement("MySQLUserid", MySQLUserid),
                new XElement("MySQLPassword", MySQLPassword),
                new XElement("DatabaseName", DatabaseName),
                new XElement("electionDate", electionDate.Date),
                new XElement("url", url),
                new XElement("resultsUrl", resultsUrl),
                new XElement("apikey", apikey),
                new XElement("datafeedReadFrequency", datafeedReadFrequency),
                new XElement("ignoreManualOverrides", ignoreManualOverrides),
                new XElement("writeTimelineData", writeTimelineData)).Save(PrefsFile);
        }
    }
}
