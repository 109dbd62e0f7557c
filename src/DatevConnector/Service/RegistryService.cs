/*
 * Keeps the per-user autostart entry under HKEY_CURRENT_USER in step with a flag: reading only
 * opens the Run key, so a missing key counts as off without being created, while writing creates
 * the key when needed.
 */
using Microsoft.Win32;

namespace DatevConnector.Service
{
    /// <summary>
    /// The per-user autostart entry: a value named after the product under the Run key, holding the
    /// quoted executable path.
    /// </summary>
    public class RegistryService
    {
        private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private readonly string productName;
        private readonly string executablePath;

        public RegistryService(string productName, string executablePath)
        {
            this.productName = productName;
            this.executablePath = executablePath;
        }

        public bool Autostart
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RunKey))
                {
                    return key != null && key.GetValue(productName) != null;
                }
            }
            set
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RunKey))
                {
                    // Quoting keeps a path with spaces as one command; turning off an absent entry
                    // does nothing, as DeleteValue is told not to throw.
                    if (value)
                        key.SetValue(productName, "\"" + executablePath + "\"");
                    else
                        key.DeleteValue(productName, false);
                }
            }
        }
    }
}
