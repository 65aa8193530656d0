namespace TELBEZO.CIM.PointFileConverter.Properties
{
    /// <summary>
    /// User settings of the program (the designer file is missing; written with the settings its callers read).
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("")]
        public string TranslationFileFolderPath { get => (string)this[nameof(TranslationFileFolderPath)]; set => this[nameof(TranslationFileFolderPath)] = value; }

        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("5")]
        public int ColumnToConvertPosition { get => (int)this[nameof(ColumnToConvertPosition)]; set => this[nameof(ColumnToConvertPosition)] = value; }

        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("0")]
        public int SaveConvertedFilesTo { get => (int)this[nameof(SaveConvertedFilesTo)]; set => this[nameof(SaveConvertedFilesTo)] = value; }

        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("True")]
        public bool IgnoreComments { get => (bool)this[nameof(IgnoreComments)]; set => this[nameof(IgnoreComments)] = value; }

        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("")]
        public string SaveConvertedFilesFolderPath { get => (string)this[nameof(SaveConvertedFilesFolderPath)]; set => this[nameof(SaveConvertedFilesFolderPath)] = value; }

        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("")]
        public string ConvertedFileNamePrefix { get => (string)this[nameof(ConvertedFileNamePrefix)]; set => this[nameof(ConvertedFileNamePrefix)] = value; }

        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("-CONV")]
        public string ConvertedFileNameSuffix { get => (string)this[nameof(ConvertedFileNameSuffix)]; set => this[nameof(ConvertedFileNameSuffix)] = value; }

        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("True")]
        public bool ReportMissingConversionCodes { get => (bool)this[nameof(ReportMissingConversionCodes)]; set => this[nameof(ReportMissingConversionCodes)] = value; }

        [global::System.Configuration.UserScopedSetting, global::System.Configuration.DefaultSettingValue("")]
        public string FilesToConvertFolderPath { get => (string)this[nameof(FilesToConvertFolderPath)]; set => this[nameof(FilesToConvertFolderPath)] = value; }
    }
}
