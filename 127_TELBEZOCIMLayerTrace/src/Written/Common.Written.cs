using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TELBEZO.CIM.LayerTrace.Properties;

namespace TELBEZO.CIM.LayerTrace
{
    internal static partial class Common
    {
        /// <summary>Shows the texts in the host's language where the resources hold it (the user's otherwise).</summary>
        internal static void InitializeLocalization()
        {
            TELBEZOLayerTraceResources.Culture = CultureInfo.CurrentUICulture;
        }

        /// <summary>Draws the add-in's windows, and their tooltips, with the system's visual styles.</summary>
        internal static void SetEnhanceToolTips()
        {
            Application.EnableVisualStyles();
        }

        /// <summary>Releases the licence the add-in holds (the form disposes its licence manager).</summary>
        internal static void ShutDownLicenseLibrary()
        {
            EndAnalyticsSession();
        }

        internal static string GetDllPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>The add-in's folder under the user's application data, made when missing.</summary>
        internal static string GetApplicationDataFolder()
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TELBEZO", AppName);
            Directory.CreateDirectory(folder);
            return folder;
        }

        internal static string GetProduceVersion()
        {
            return FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion
                   ?? Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        internal static string GetPackageName()
        {
            return GetDeploymentData().Name;
        }
    }
}
