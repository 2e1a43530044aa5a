namespace InpefaPluginLicensor.Properties
{
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;

    [CompilerGenerated, GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings) System.Configuration.ApplicationSettingsBase.Synchronized(new Settings()));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// The gateway address from the licensor's config file.
        /// </summary>
        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("https://lc.codemeter.com/FIRM_CODE/gateways/")]
        public string GatewayServer
        {
            get
            {
                return (string)this["GatewayServer"];
            }
        }
    }
}
