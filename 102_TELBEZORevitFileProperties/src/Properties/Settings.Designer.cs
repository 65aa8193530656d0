using System.CodeDom.Compiler;
using System.Configuration;

namespace TELBEZO.Revit.FileProperties.Properties
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        public Settings()
        {
        }
    }
}
