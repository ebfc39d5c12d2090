/*
 * Reads one value from an INI-style file through the Win32 GetPrivateProfileString call, keyed by
 * section and parameter.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace BRIRODOR.Controllers
{
    public class SettingsController
    {

        #region Settings
        [DllImport("kernel32.dll")]
        static extern uint GetPrivateProfileString(string Modul, string Parametre, string lpDefault, System.Text.StringBuilder lpReturnedString, int nSize, string lpFileName);
        
        public static string GetSettings(string Modul, string Parametre, string Path)
        {
            // The buffer holds 5000 characters, so longer values come back truncated. A missing
            // file, section or key yields the empty default.
            var deger = new System.Text.StringBuilder(5000);
            GetPrivateProfileString(Modul, Parametre, "", deger, deger.Capacity, Path);
            return deger.ToString();
        }
        #endregion
    }
}
