using Microsoft.Win32;

namespace LansaLin.Tools
{
    /// <summary>
    /// Reads and writes the client's values under the current user's registry.
    /// </summary>
    public static class RegistryHelper
    {
        /// <summary>
        /// The value of a name under a key path (e.g. "SOFTWARE\LansaLin"), as text; an empty text
        /// when the key or the name is missing.
        /// </summary>
        public static string GetRegistryData(string path, string name)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(path))
            {
                return key?.GetValue(name)?.ToString() ?? string.Empty;
            }
        }

        /// <summary>
        /// Writes a text value under a key path, creating the key when it is missing.
        /// </summary>
        public static void SetRegistryData(string path, string name, string value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
            {
                key.SetValue(name, value ?? string.Empty);
            }
        }
    }
}
