/*
 * Reads QuickReport's installation and language settings from the local machine hive, a per-user
 * flag from the current user hive and COM server paths from the classes root, and also looks for
 * an installed Reporter product. Every method is static except SetRegistered. Each registry access
 * sits in a try whose catch swallows every exception, so a missing key, a missing value or an
 * access failure becomes an empty string, null, false or a skipped write. The per-language getters
 * take a culture name, such as the one GetInstallLanguage returns, and look it up below the
 * Languages key.
 */
using System;
using Microsoft.Win32;
using System.IO;
using System.Globalization;

namespace VALVOBEX.QuickReport
{
    /// <summary>
    /// Contains access methods  to QuickReport registry data.
    /// </summary>
    public class RegistryData
    {
        /// <summary>
        /// InprocServer32 keys of two COM classes; by COM convention, the default value of such a
        /// key holds the file path of the DLL that serves the class.
        /// </summary>
        private const string REGKEY_MTXSDK = @"CLSID\{1DDD6ED7-4B75-4e16-AAD9-1EA48B773FED}\InprocServer32";
        private const string REGKEY_MTXVIEWERS = @"CLSID\{91A28DA4-28EE-4B15-80E9-853E3B7AC905}\InprocServer32";
        
        private const string REGKEY_THERMACAM_QUICKVIEW = @"SOFTWARE\VALVOBEX Systems\ThermaCAM QuickReport";
        private const string REGKEY_THERMACAM_QUICKVIEW_LANGUAGE = @"SOFTWARE\VALVOBEX Systems\ThermaCAM QuickReport\Languages";
        private const string REGKEY_SETTINGS = @"SOFTWARE\VALVOBEX Systems\ThermaCAM QuickReport\Settings";

        /// <summary>
        /// Value names that are read or written below the keys above.
        /// </summary>
        private const string REGKEY_DEFAULT_PALETTE	= "DefaultPaletteDir";
        private const string REGKEY_HELP_FILE = "HelpFilePath";
        private const string REGKEY_MANUAL_FILE ="ManualFilePath";
        private const string REGKEY_CURRENT_LANGUAGE = "Current Language";
        private const string REGKEY_REGISTERED  = "Registered";

            
        /// <summary>
        /// Gets default palette dir from registry.
        /// </summary>
        public static string GetPalettePath()
        {            
            string defaultDir = string.Empty;

            try
            {

                RegistryKey regkey = Registry.LocalMachine.OpenSubKey(REGKEY_THERMACAM_QUICKVIEW);
                if (regkey != null)
                {
                    // With string.Empty as the default, an absent value gives an empty string. A
                    // value of another registry type makes the cast throw, and the catch then
                    // leaves the empty string.
                    defaultDir = (string)regkey.GetValue(REGKEY_DEFAULT_PALETTE, string.Empty);
                    regkey.Close();
                }
            }
            catch
            {               
            }
            return defaultDir;
        }


        /// <summary>
        /// Turns the InstallLanguage value, a Windows locale ID stored as text, into a culture
        /// name. A missing key or value, or text that int.Parse rejects, leaves culture at 0, which
        /// falls back to 1033, so the result is en-US. A stored 1031, for example, gives de-DE.
        /// </summary>
        public static string GetInstallLanguage()
        {
            int culture = 0;
            string cultureString = "";
            try
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey(REGKEY_THERMACAM_QUICKVIEW);
                cultureString = (string)key.GetValue("InstallLanguage");
                key.Close();
                culture = int.Parse(cultureString);
            }
            catch { }

                      
            if (culture == 0)
            {
                culture = 1033;
            }
            CultureInfo ci = new CultureInfo(culture);
            // For the two Chinese IDs, 2052 and 1028, the name of the parent culture is returned
            // instead of the specific one.
            if (culture == 2052 || culture == 1028)
            {                
                    return ci.Parent.Name;
            }
            return ci.Name;
        }

        /// <summary>
        /// Gets the installation dir.
        /// </summary>
        public static string GetInstallDir()
        {
            // A missing key makes key.GetValue throw, and the empty string is returned. An
            // existing key that has no InstallDir value gives null, because casting a null value
            // yields null.
            string installDir = string.Empty;
            try
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey(REGKEY_THERMACAM_QUICKVIEW);
                installDir = (string)key.GetValue("InstallDir");              
                key.Close();
            }
            catch { }

            return installDir;
        }

        /// <summary>
        /// Gets default help file path.
        /// </summary>
        public static string GetHelpFilePath(string cultureString)
        {
            string sHelpFilePath = string.Empty;

            try
            {
                // The language key is the culture name below Languages, so en-US opens
                // Languages\en-US.
                RegistryKey regkey = Registry.LocalMachine.OpenSubKey(REGKEY_THERMACAM_QUICKVIEW_LANGUAGE + "\\"  + cultureString);
                if (regkey != null)
                {
                    sHelpFilePath = (string)regkey.GetValue(REGKEY_HELP_FILE, string.Empty);
                    regkey.Close();
                }
            }
            catch
            {
            }
            return sHelpFilePath;
        }


        /// <summary>
        /// Gets the manual file path.
        /// </summary>
        public static string  GetManualFilePath(string cultureString)
        {
            string sManualFilePath = string.Empty;

            try
            {
                RegistryKey regkey = Registry.LocalMachine.OpenSubKey(REGKEY_THERMACAM_QUICKVIEW_LANGUAGE + "\\" + cultureString);
                if (regkey != null)
                {
                    sManualFilePath = (string)regkey.GetValue(REGKEY_MANUAL_FILE, string.Empty);
                    regkey.Close();
                }
            }
            catch
            {
            }

            return sManualFilePath;
        }

        /// <summary>
        /// Gets the current language.
        /// </summary>
        public static string GetCurrentLanguage(string cultureString)
        {
            string sLanguage = string.Empty;

            try
            {
                RegistryKey regkey = Registry.LocalMachine.OpenSubKey(REGKEY_THERMACAM_QUICKVIEW_LANGUAGE  + "\\" + cultureString);
                if (regkey != null)
                {
                    sLanguage = (string)regkey.GetValue(REGKEY_CURRENT_LANGUAGE, string.Empty);
                    regkey.Close();
                }
            }
            catch
            {
            }

            return sLanguage;
        }

        /// <summary>
        /// Writes the resource DLL's relative path, e.g. Resources\ReporterResources_de-DE.dll for
        /// de-DE, to Current Language on the product key itself. Opening the machine key for
        /// writing can be refused without sufficient rights; that failure is swallowed and nothing
        /// is written.
        /// </summary>
        public static void SetCurrentLanguage(string cultureString)
        {
            try
            {
                RegistryKey regLanguages = Registry.LocalMachine.OpenSubKey(REGKEY_THERMACAM_QUICKVIEW, true);
                if (regLanguages != null)
                {
                    regLanguages.SetValue(REGKEY_CURRENT_LANGUAGE, @"Resources\ReporterResources_" + cultureString + ".dll");
                    regLanguages.Close();               
                }
            }
            catch
            {
            }
        }
    

        /// <summary>
        /// Stores 1 or 0 under Registered in the current user's Settings key. OpenSubKey does not
        /// create keys, so nothing is written when that key is absent.
        /// </summary>
        public void SetRegistered(bool bRegistered)
        {
            try
            {
                RegistryKey regSettings = Registry.CurrentUser.OpenSubKey(REGKEY_SETTINGS, true);
                if (regSettings != null)
                {
                    if (bRegistered)
                    {
                        regSettings.SetValue(REGKEY_REGISTERED, 1);
                    }
                    else
                    {
                        regSettings.SetValue(REGKEY_REGISTERED, 0);                    
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Gets the path from the registry to the Reporter 7 SDK.
        /// </summary>
        public static string GetMtxSdkPath()
        {
            string path = string.Empty;

            try
            {                
                RegistryKey regkey = Registry.ClassesRoot.OpenSubKey(REGKEY_MTXSDK, false);
                if (regkey != null)
                {
                    // The empty name selects the key's default value. The as cast yields null when
                    // that value is missing or is not a string, so the result is then null rather
                    // than empty.
                    path = regkey.GetValue("") as string;                    
                    regkey.Close();
                }
            }
            catch
            {                
            }
           
            return path;
        }

        /// <summary>
        /// Gets the path from the registry to the Reporter 7 Viewers.
        /// </summary>
        public static string GetMtxViewersPath()
        {
            string path = string.Empty;
            try
            {                              
                RegistryKey regkey = Registry.ClassesRoot.OpenSubKey(REGKEY_MTXVIEWERS, false);
                if (regkey != null)
                {
                    path = regkey.GetValue("") as string; 
                    regkey.Close();
                }
            }
            catch
            {               
            }            
         
            return path;
        }


        /// <summary>
        /// Checks if Office Reporter 7 or later is installed.
        /// </summary>
        public static bool IsOfficeReporterInstalled()
        {           
            bool installed = false;

            // Check if reporter 8 is installed
            try
            {
                // Reporter 8 counts as installed only if its InstallDir value exists and Reporter
                // 8.exe is present there. A missing key or value throws a NullReferenceException;
                // the catch leaves installed false, and the search falls through to the version
                // scan.
                RegistryKey regkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\VALVOBEX Systems\ThermaCAM Reporter 8");
                String reportDir = regkey.GetValue("InstallDir") as string;
                // Adds the separator when it is absent, so C:\Apps\Reporter becomes
                // C:\Apps\Reporter\ and the executable path becomes C:\Apps\Reporter\Reporter
                // 8.exe.
                if (!reportDir.EndsWith(""+Path.DirectorySeparatorChar)) 
                     reportDir += Path.DirectorySeparatorChar;
                string reporterExe = reportDir + "Reporter 8.exe";
                if (File.Exists(reporterExe))
                    installed = true;
                regkey.Close();
            }
            catch
            { }
            
            if (installed) return true;

            // Check if reporter 7 or later is installed

            bool foundReporterKey = false;
            try
            {
                // The second test counts any subkey of Software\ThermaCAM whose name starts with
                // reporter, in any letter case, and ends in a version of 7.0 or more. It does not
                // check for files.
                RegistryKey regkey = Registry.LocalMachine.OpenSubKey(@"Software\ThermaCAM", false);
                if (regkey != null)
                {
                    String[] subKeys = regkey.GetSubKeyNames();

                    // The version suffix of the sub key, e.g. ".5", is parsed with '.'
                    // as decimal separator regardless of the current culture.

                    NumberFormatInfo numFormatInfo = new System.Globalization.NumberFormatInfo();
                    numFormatInfo.NumberDecimalSeparator = ".";

                    foreach (String subKey in subKeys)
                    {
                        // Names must be longer than eight characters, so a bare Reporter key is
                        // skipped. For Reporter 7.5 the trimmed suffix is 7.5, which passes.
                        // Reporter 6 gives 6, which is below 7.0, so the scan moves on.
                        if (subKey.Length > 8)
                            if (string.Compare(subKey.Substring(0, 8), "reporter", true) == 0)
                            {
                                string sVersion = subKey.Substring(8, subKey.Length - 8).Trim();

                                try
                                {
                                    // AllowDecimalPoint admits only digits and one point, so a
                                    // suffix like 7.0a or one with a sign throws, and the inner
                                    // catch skips just this key.
                                    double version = double.Parse(sVersion, NumberStyles.AllowDecimalPoint, numFormatInfo);
                                    if (version >= 7.0)
                                    {
                                        foundReporterKey = true;
                                        break;
                                    }
                                }
                                catch { }
                                
                            }
                    }
                    regkey.Close();
                }
            }
            catch
            { }
            return foundReporterKey;
        }


        /// <summary>
        /// Checks if Office Reporter 8 is installed.
        /// </summary>
        public static bool IsOfficeReporter8Installed()
        {
            bool installed = false;

            // Check if reporter 8 is installed
            try
            {
                // Performs the same file check as the first half of IsOfficeReporterInstalled,
                // without the version scan, and returns false on any missing key or value.
                RegistryKey regkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\VALVOBEX Systems\ThermaCAM Reporter 8");
                String reportDir = regkey.GetValue("InstallDir") as string;
                if (!reportDir.EndsWith("" + Path.DirectorySeparatorChar))
                    reportDir += Path.DirectorySeparatorChar;
                string reporterExe = reportDir + "Reporter 8.exe";
                if (File.Exists(reporterExe))
                    installed = true;
                regkey.Close();
            }
            catch
            { }

            return installed;
        }
    }

}
