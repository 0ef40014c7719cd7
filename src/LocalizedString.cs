using System.Globalization;
using System.Resources;
using Microsoft.Win32;
using SonarThemeEditor.Properties;

namespace SonarThemeEditor
{
    internal class LocalizedString
    {
        private static ResourceManager resourceManager;

        /// <summary>
        /// Reads the install language, falling back to the Fault Reporter key and then to "EN",
        /// makes it the culture of the resources, then binds the resource manager. The return
        /// value is always 3.
        /// </summary>
        internal byte setLanguage()
        {
            string loc;
            //  Determine whether the application is installed with a specific language setting or has been launched from Fault Reporter.
            RegistryKey LocalizationKey = Registry.LocalMachine.OpenSubKey(@"Software\Caldelia Music Software");
            RegistryKey FaultReporterKey = Registry.LocalMachine.OpenSubKey(@"Software\Caldelia Music Software\Fault Reporter");
            //  Retrieve the language value
            try
            {
                // A missing key makes LocalizationKey null, and a missing value or one that names
                // no culture makes CultureInfo throw; either exception moves on to the next fallback.
                loc = (string)LocalizationKey.GetValue("Language");
                Resources.Culture = new CultureInfo(loc);
            }
            catch
            {
                try
                {
                    loc = (string)FaultReporterKey.GetValue("lang");
                    Resources.Culture = new CultureInfo(loc);
                }
                catch
                {
                    loc = "EN";
                    Resources.Culture = new CultureInfo(loc);
                }
            }
            LocalizationKey?.Dispose();
            FaultReporterKey?.Dispose();
            resourceManager = Resources.ResourceManager;
            return 3;
        }

        /// <summary>
        /// setLanguage must have run first, since it is what assigns resourceManager.
        /// </summary>
        internal string GetLocString(string name)
        {
            return resourceManager.GetString(name, Resources.Culture);
        }
    }
}
