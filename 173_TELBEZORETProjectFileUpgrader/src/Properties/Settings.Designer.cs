namespace TELBEZO.RET.ProjectFileUpgrader.Properties {

    /// <summary>
    /// Application settings of earlier builds, which UserSettings carries over into its file once (the designer
    /// file is missing; written with the settings its caller reads, defaults as UserSettings' own).
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpdateRequired {
            get { return ((bool)(this["UpdateRequired"])); }
            set { this["UpdateRequired"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RememberLastWindowSizeAndPosition {
            get { return ((bool)(this["RememberLastWindowSizeAndPosition"])); }
            set { this["RememberLastWindowSizeAndPosition"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point MainFormWindowPosition {
            get { return ((global::System.Drawing.Point)(this["MainFormWindowPosition"])); }
            set { this["MainFormWindowPosition"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size MainFormWindowSize {
            get { return ((global::System.Drawing.Size)(this["MainFormWindowSize"])); }
            set { this["MainFormWindowSize"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IgnoreBackups {
            get { return ((bool)(this["IgnoreBackups"])); }
            set { this["IgnoreBackups"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SuppressRevitWarnings {
            get { return ((bool)(this["SuppressRevitWarnings"])); }
            set { this["SuppressRevitWarnings"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool DisplayConfirmation {
            get { return ((bool)(this["DisplayConfirmation"])); }
            set { this["DisplayConfirmation"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Audit {
            get { return ((bool)(this["Audit"])); }
            set { this["Audit"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowLog {
            get { return ((bool)(this["ShowLog"])); }
            set { this["ShowLog"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TargetFolder {
            get { return ((string)(this["TargetFolder"])); }
            set { this["TargetFolder"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SourceFolder {
            get { return ((string)(this["SourceFolder"])); }
            set { this["SourceFolder"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CopyToNewLocation {
            get { return ((bool)(this["CopyToNewLocation"])); }
            set { this["CopyToNewLocation"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IncludeLinks {
            get { return ((bool)(this["IncludeLinks"])); }
            set { this["IncludeLinks"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool RemakeCentral {
            get { return ((bool)(this["RemakeCentral"])); }
            set { this["RemakeCentral"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CreateSubdirectories {
            get { return ((bool)(this["CreateSubdirectories"])); }
            set { this["CreateSubdirectories"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CopyLinks {
            get { return ((bool)(this["CopyLinks"])); }
            set { this["CopyLinks"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IncludeSubfolders {
            get { return ((bool)(this["IncludeSubfolders"])); }
            set { this["IncludeSubfolders"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastPath {
            get { return ((string)(this["LastPath"])); }
            set { this["LastPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastFamilyFolderPath {
            get { return ((string)(this["LastFamilyFolderPath"])); }
            set { this["LastFamilyFolderPath"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CopyFamilyPathLocation {
            get { return ((string)(this["CopyFamilyPathLocation"])); }
            set { this["CopyFamilyPathLocation"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IncludeTypeCatalog {
            get { return ((bool)(this["IncludeTypeCatalog"])); }
            set { this["IncludeTypeCatalog"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DeleteBackupFamilyFiles {
            get { return ((bool)(this["DeleteBackupFamilyFiles"])); }
            set { this["DeleteBackupFamilyFiles"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UpdatePreviewImages {
            get { return ((bool)(this["UpdatePreviewImages"])); }
            set { this["UpdatePreviewImages"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IncludeFamilySubfolders {
            get { return ((bool)(this["IncludeFamilySubfolders"])); }
            set { this["IncludeFamilySubfolders"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CreateRelativeFamilySubfolders {
            get { return ((bool)(this["CreateRelativeFamilySubfolders"])); }
            set { this["CreateRelativeFamilySubfolders"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AuditFamilyFiles {
            get { return ((bool)(this["AuditFamilyFiles"])); }
            set { this["AuditFamilyFiles"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DeleteBackupProjectFiles {
            get { return ((bool)(this["DeleteBackupProjectFiles"])); }
            set { this["DeleteBackupProjectFiles"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CopyCADLinks {
            get { return ((bool)(this["CopyCADLinks"])); }
            set { this["CopyCADLinks"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Prefix {
            get { return ((string)(this["Prefix"])); }
            set { this["Prefix"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Suffix {
            get { return ((string)(this["Suffix"])); }
            set { this["Suffix"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SearchFor {
            get { return ((string)(this["SearchFor"])); }
            set { this["SearchFor"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ReplaceWith {
            get { return ((string)(this["ReplaceWith"])); }
            set { this["ReplaceWith"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int WorksetConfiguration {
            get { return ((int)(this["WorksetConfiguration"])); }
            set { this["WorksetConfiguration"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IncludeCADLinks {
            get { return ((bool)(this["IncludeCADLinks"])); }
            set { this["IncludeCADLinks"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ProjectsOverridePreviewImage {
            get { return ((bool)(this["ProjectsOverridePreviewImage"])); }
            set { this["ProjectsOverridePreviewImage"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProjectsOverridePreviewImageViewName {
            get { return ((string)(this["ProjectsOverridePreviewImageViewName"])); }
            set { this["ProjectsOverridePreviewImageViewName"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FamiliesOverridePreviewImage {
            get { return ((bool)(this["FamiliesOverridePreviewImage"])); }
            set { this["FamiliesOverridePreviewImage"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FamiliesOverridePreviewImageViewName {
            get { return ((string)(this["FamiliesOverridePreviewImageViewName"])); }
            set { this["FamiliesOverridePreviewImageViewName"] = value; }
        }
    }
}
