// Stand-in for the maker's BLSoft library, which can't be had: its support addresses come from updates.xml.
using System.Diagnostics;
using System.Windows.Forms;

namespace BLSoft
{
    public static class Utilities
    {
        public static void StartProcessSupport()
        {
            Process.Start((string)CheckForUpdates.ReadFile().Attribute("support"));
        }

        public static void StartProcessContactUs()
        {
            Process.Start((string)CheckForUpdates.ReadFile().Attribute("contact"));
        }

        public static void ShowAbout()
        {
            MessageBox.Show(string.Format("{0}\nVersion {1}", Application.ProductName, Application.ProductVersion), "About " + Application.ProductName);
        }
    }
}
