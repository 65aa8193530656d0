namespace TELBEZO.PAL.Utils
{
    /// <summary>
    /// Names and defaults shared by the PAL client settings and the configuration settings.
    /// </summary>
    public static class Constants
    {
        // Folder name under the common application data "TELBEZO PAL" folder, where pal.config lives.
        public const string APP_NAME = "PAL Client";
        public const string DEFAULT_APP_ROOT_FOLDER = @"C:\TELBEZO PAL";
        // The same default as the client settings of TELBEZO.PAL.CommonSettings (PostModeEnum.Local).
        public const string POST_MODE_DEFAULT = "Local";
        // Company id of a configuration that holds no registration.
        public const string UNREGISTERED = "UNREGISTERED";
    }
}
