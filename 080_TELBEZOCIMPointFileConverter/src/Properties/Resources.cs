using System.Resources;

namespace TELBEZO.CIM.PointFileConverter.Properties
{
    /// <summary>The program's texts, read from Resources.resx (the designer file is missing).</summary>
    internal static class Resources
    {
        private static readonly ResourceManager ResourceManager =
            new ResourceManager("TELBEZO.CIM.PointFileConverter.Properties.Resources", typeof(Resources).Assembly);

        internal static string ApplicationName => ResourceManager.GetString(nameof(ApplicationName));

        internal static string MainWindow_Title => ResourceManager.GetString(nameof(MainWindow_Title));

        internal static string MainViewModel_SetSaveToFolderPath_Please_select_the_location_to_save_the_converted_Point_files_ =>
            ResourceManager.GetString(nameof(MainViewModel_SetSaveToFolderPath_Please_select_the_location_to_save_the_converted_Point_files_));
    }
}
