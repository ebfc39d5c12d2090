/*
 * Finds where a program is installed by scanning the machine-wide uninstall registry entries. The
 * first entry whose DisplayName contains the given text supplies its InstallLocation.
 */
using System;
using System.Linq;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Data.SqlClient;
using BRIRODOR;
using BRIRODOR.Models;
using IDUtils.Genel;
using IDUtils.TUM;
using System.Data;

namespace BRIRODOR.Controllers
{
    public class HelperTools
    {
        public static string GetProgramPath(string ProgramAdi)
        {
            // The native view is scanned first, then the 32-bit view. The first match wins, so
            // this order sets the priority.
            string[] registryPaths = {
                        @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall",
                        @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall"
                    };

            foreach (string path in registryPaths)
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(path))
                {
                    if (key != null)
                    {
                        foreach (string subKeyName in key.GetSubKeyNames())
                        {
                            using (RegistryKey subKey = key.OpenSubKey(subKeyName))
                            {
                                string displayName = subKey.GetValue("DisplayName") as string;
                                // The match is a case-sensitive substring test, so "Kasa" matches
                                // "Kasa Pro" but not "kasa". An empty ProgramAdi matches the first
                                // entry that has any name.
                                if (!string.IsNullOrEmpty(displayName) && displayName.Contains(ProgramAdi))
                                {
                                    // If the matched entry lacks InstallLocation, this returns
                                    // null without checking later entries.
                                    return subKey.GetValue("InstallLocation")?.ToString();
                                }
                            }
                        }
                    }
                }
            }

            // Reached when no entry matches or neither uninstall key exists.
            return null;
        }
    }
}
