using Microsoft.Win32;

namespace VegasTools
{
    /// <summary>
    /// Keeps string settings under HKEY_CURRENT_USER\Software\appName\section. The key "" is the
    /// section's unnamed value.
    /// </summary>
    class RegistryHelper
    {
        public static string GetSetting(string appName, string section, string key, string defaultValue)
        {
            using (RegistryKey regKey = Registry.CurrentUser.OpenSubKey(SubKey(appName, section)))
            {
                object value = (regKey == null) ? null : regKey.GetValue(key);
                return (value == null) ? defaultValue : value.ToString();
            }
        }

        public static void SaveSetting(string appName, string section, string key, string value)
        {
            using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(SubKey(appName, section)))
            {
                regKey.SetValue(key, value);
            }
        }

        private static string SubKey(string appName, string section)
        {
            return "Software\\" + appName + "\\" + section;
        }
    }
}
