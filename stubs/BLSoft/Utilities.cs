// Stand-in for the maker's BLSoft library, which can't be had: its support addresses come from updates.xml.
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace BLSoft
{
    public static class Utilities
    {
        public static void StartProcessSupport()
        {
            Open((string)CheckForUpdates.ReadFile().Attribute("support"));
        }

        public static void StartProcessContactUs()
        {
            Open((string)CheckForUpdates.ReadFile().Attribute("contact"));
        }

        // Mono's Process.Start runs only programs, so off Windows the address goes to xdg-open.
        private static void Open(string address)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start("xdg-open", "\"" + address + "\"");
            }
            else
            {
                Process.Start(address);
            }
        }

        public static void ShowAbout()
        {
            MessageBox.Show(string.Format("{0}\nVersion {1}", Application.ProductName, Application.ProductVersion), "About " + Application.ProductName);
        }
    }
}
