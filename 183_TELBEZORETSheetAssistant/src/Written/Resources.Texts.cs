namespace TELBEZO.RET.SheetAssistant.Properties
{
    /// <summary>
    /// The texts the code reads from Resources.resx (written from their callers: the error captions of the windows).
    /// </summary>
    internal partial class Resources
    {
        internal static string LAYOUT_SELECTOR_WINDOW_ERROR => ResourceManager.GetString("LAYOUT_SELECTOR_WINDOW_ERROR", resourceCulture);

        internal static string MAIN_WINDOW_ERROR => ResourceManager.GetString("MAIN_WINDOW_ERROR", resourceCulture);

        internal static string MsgBoxDefaultCaption => ResourceManager.GetString("MsgBoxDefaultCaption", resourceCulture);

        internal static string OPTIONS_WINDOW_ERROR => ResourceManager.GetString("OPTIONS_WINDOW_ERROR", resourceCulture);

        internal static string PACKAGE_SEND_TO_REVIT_ERROR => ResourceManager.GetString("PACKAGE_SEND_TO_REVIT_ERROR", resourceCulture);

        internal static string SAVE_CONFIGURATION_ERROR => ResourceManager.GetString("SAVE_CONFIGURATION_ERROR", resourceCulture);
    }
}
