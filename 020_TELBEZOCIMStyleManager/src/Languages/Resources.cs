namespace TELBEZO.CIM.StyleManager.Languages
{
    /// <summary>
    /// The add-in's texts (written from their callers; the texts, and the values the validation drop-downs offer,
    /// are in Resources.resx).
    /// </summary>
    internal static class Resources
    {
        private static readonly System.Resources.ResourceManager ResourceManager =
            new System.Resources.ResourceManager("TELBEZO.CIM.StyleManager.Languages.Resources", typeof(Resources).Assembly);

        internal static string STYLE_MANGER_MESSAGE => ResourceManager.GetString(nameof(STYLE_MANGER_MESSAGE));
        internal static string MAIN_TEXT_LABEL_VISIBLITY_MESSAGE => ResourceManager.GetString(nameof(MAIN_TEXT_LABEL_VISIBLITY_MESSAGE));
        internal static string MAIN_SORT_COLUMN_MESSAGE => ResourceManager.GetString(nameof(MAIN_SORT_COLUMN_MESSAGE));
        internal static string MAIN_SORT_ORDER_MESSAGE => ResourceManager.GetString(nameof(MAIN_SORT_ORDER_MESSAGE));
        internal static string MAIN_EXCEL_EXPORT_MESSAGE => ResourceManager.GetString(nameof(MAIN_EXCEL_EXPORT_MESSAGE));
        internal static string EXPORT_STYLE_EXCEL_READ_FILE_MESSAGE => ResourceManager.GetString(nameof(EXPORT_STYLE_EXCEL_READ_FILE_MESSAGE));
        internal static string MODIFICATION_CHANGES_ALERT => ResourceManager.GetString(nameof(MODIFICATION_CHANGES_ALERT));
        internal static string TRASH_BIN_WINDOW_BUTTON_STATUS_MESSAGE => ResourceManager.GetString(nameof(TRASH_BIN_WINDOW_BUTTON_STATUS_MESSAGE));
    }
}
