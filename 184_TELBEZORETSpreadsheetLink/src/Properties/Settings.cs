// The add-in's older user settings (Properties.Settings), read once to carry them into UserSettings, and the
// shared-parameter dialog's texts; no folder holds them, so they are written here in their plainest form, with the
// defaults UserSettings gives.
using System.Collections.Specialized;
using System.Configuration;
using System.Drawing;

namespace TELBEZO.RET.SpreadsheetLink.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        internal static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool UpdateRequired { get => (bool)this[nameof(UpdateRequired)]; set => this[nameof(UpdateRequired)] = value; }
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool RememberLastWindowSizeAndPosition { get => (bool)this[nameof(RememberLastWindowSizeAndPosition)]; set => this[nameof(RememberLastWindowSizeAndPosition)] = value; }
        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point MainFormWindowPosition { get => (Point)this[nameof(MainFormWindowPosition)]; set => this[nameof(MainFormWindowPosition)] = value; }
        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Size MainFormWindowSize { get => (Size)this[nameof(MainFormWindowSize)]; set => this[nameof(MainFormWindowSize)] = value; }
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool AskToSaveSettingsBeforeClosing { get => (bool)this[nameof(AskToSaveSettingsBeforeClosing)]; set => this[nameof(AskToSaveSettingsBeforeClosing)] = value; }
        [UserScopedSetting, DefaultSettingValue("100, 100")]
        public Point SpreadsheetFormWindowPosition { get => (Point)this[nameof(SpreadsheetFormWindowPosition)]; set => this[nameof(SpreadsheetFormWindowPosition)] = value; }
        [UserScopedSetting, DefaultSettingValue("800, 600")]
        public Size SpreadsheetFormWindowSize { get => (Size)this[nameof(SpreadsheetFormWindowSize)]; set => this[nameof(SpreadsheetFormWindowSize)] = value; }
        [UserScopedSetting]
        public StringCollection LastSavedSettingsFilePath { get => (StringCollection)this[nameof(LastSavedSettingsFilePath)] ?? new StringCollection(); set => this[nameof(LastSavedSettingsFilePath)] = value; }
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool DisplayOverwriteWarningIfWorksheetIsEdited { get => (bool)this[nameof(DisplayOverwriteWarningIfWorksheetIsEdited)]; set => this[nameof(DisplayOverwriteWarningIfWorksheetIsEdited)] = value; }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AutoFocusWindowOnMouseHover { get => (bool)this[nameof(AutoFocusWindowOnMouseHover)]; set => this[nameof(AutoFocusWindowOnMouseHover)] = value; }
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool DisplaySortingAndFilteringWarning { get => (bool)this[nameof(DisplaySortingAndFilteringWarning)]; set => this[nameof(DisplaySortingAndFilteringWarning)] = value; }
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool DisplayHideShowUnitSymbolWarning { get => (bool)this[nameof(DisplayHideShowUnitSymbolWarning)]; set => this[nameof(DisplayHideShowUnitSymbolWarning)] = value; }
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool AutoSaveProject { get => (bool)this[nameof(AutoSaveProject)]; set => this[nameof(AutoSaveProject)] = value; }

        // The shared-parameter dialog's texts.
        [ApplicationScopedSetting, DefaultSettingValue("Shared parameter")]
        public string SPLinkSharedParameterAbortTitle => (string)this[nameof(SPLinkSharedParameterAbortTitle)];
        [ApplicationScopedSetting, DefaultSettingValue("The shared parameter was not created.")]
        public string SPLinkSharedParameterAbortMessage => (string)this[nameof(SPLinkSharedParameterAbortMessage)];
        [ApplicationScopedSetting, DefaultSettingValue("Enter a name, a group and a type for the new shared parameter.")]
        public string SPLinkValidateNewSharedParameterMessage => (string)this[nameof(SPLinkValidateNewSharedParameterMessage)];
        [ApplicationScopedSetting, DefaultSettingValue("No shared parameter group is selected.")]
        public string SharedParameterSelectedGroupIsNull => (string)this[nameof(SharedParameterSelectedGroupIsNull)];
        [ApplicationScopedSetting, DefaultSettingValue("Selecting the parameter failed.")]
        public string NewSPParameterSelectionFailing => (string)this[nameof(NewSPParameterSelectionFailing)];
        [ApplicationScopedSetting, DefaultSettingValue("Selecting the group failed.")]
        public string NewSPGroupSelectionFailing => (string)this[nameof(NewSPGroupSelectionFailing)];
        [ApplicationScopedSetting, DefaultSettingValue("Cancelling failed.")]
        public string NewSPCancelButtonPressFailing => (string)this[nameof(NewSPCancelButtonPressFailing)];
        [ApplicationScopedSetting, DefaultSettingValue("Creating the shared parameter failed.")]
        public string NewSPButtonPressFailing => (string)this[nameof(NewSPButtonPressFailing)];
        [ApplicationScopedSetting, DefaultSettingValue("The shared parameter file is not valid.")]
        public string ExceptionInvalidSharedParameterFile => (string)this[nameof(ExceptionInvalidSharedParameterFile)];
    }
}
