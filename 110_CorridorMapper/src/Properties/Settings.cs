// The add-in's user settings (window places and sizes, the same-side option, the options window's
// defaults), kept by .NET's settings provider in the user's configuration; written from the forms
// that read them.
using System.Configuration;
using System.Drawing;

namespace TELBEZO.CIM.CorridorMapper.Properties
{
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>True until the settings of an earlier version have been taken over (Upgrade).</summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool UpdateRequired { get => (bool)this[nameof(UpdateRequired)]; set => this[nameof(UpdateRequired)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool RememberLastWindowSizeAndPosition { get => (bool)this[nameof(RememberLastWindowSizeAndPosition)]; set => this[nameof(RememberLastWindowSizeAndPosition)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AssignSameSideTargets { get => (bool)this[nameof(AssignSameSideTargets)]; set => this[nameof(AssignSameSideTargets)] = value; }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point SetupWindowPosition { get => (Point)this[nameof(SetupWindowPosition)]; set => this[nameof(SetupWindowPosition)] = value; }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Size SetupWindowSize { get => (Size)this[nameof(SetupWindowSize)]; set => this[nameof(SetupWindowSize)] = value; }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point MainFormWindowPosition { get => (Point)this[nameof(MainFormWindowPosition)]; set => this[nameof(MainFormWindowPosition)] = value; }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Size MainFormWindowSize { get => (Size)this[nameof(MainFormWindowSize)]; set => this[nameof(MainFormWindowSize)] = value; }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point LFSWindowPosition { get => (Point)this[nameof(LFSWindowPosition)]; set => this[nameof(LFSWindowPosition)] = value; }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Size LFSWindowSize { get => (Size)this[nameof(LFSWindowSize)]; set => this[nameof(LFSWindowSize)] = value; }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Point RenameWindowPosition { get => (Point)this[nameof(RenameWindowPosition)]; set => this[nameof(RenameWindowPosition)] = value; }

        [UserScopedSetting, DefaultSettingValue("0, 0")]
        public Size RenameWindowSize { get => (Size)this[nameof(RenameWindowSize)]; set => this[nameof(RenameWindowSize)] = value; }

        // The defaults of the options window (UserSettings).
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool DefaultConfirmTargetsBeforeAssigning { get => (bool)this[nameof(DefaultConfirmTargetsBeforeAssigning)]; set => this[nameof(DefaultConfirmTargetsBeforeAssigning)] = value; }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DefaultXrefLayersIncluded { get => (bool)this[nameof(DefaultXrefLayersIncluded)]; set => this[nameof(DefaultXrefLayersIncluded)] = value; }

        [UserScopedSetting, DefaultSettingValue("Reference")]
        public string DefaultAssignmentMethod { get => (string)this[nameof(DefaultAssignmentMethod)]; set => this[nameof(DefaultAssignmentMethod)] = value; }

        [UserScopedSetting, DefaultSettingValue("Nearest")]
        public string DefaultTargetToOptionWidthOffset { get => (string)this[nameof(DefaultTargetToOptionWidthOffset)]; set => this[nameof(DefaultTargetToOptionWidthOffset)] = value; }

        [UserScopedSetting, DefaultSettingValue("Nearest")]
        public string DefaultTargetToOptionSlopeElevation { get => (string)this[nameof(DefaultTargetToOptionSlopeElevation)]; set => this[nameof(DefaultTargetToOptionSlopeElevation)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool DefaultPolylinesIncluded { get => (bool)this[nameof(DefaultPolylinesIncluded)]; set => this[nameof(DefaultPolylinesIncluded)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool DefaultAlignmentsIncluded { get => (bool)this[nameof(DefaultAlignmentsIncluded)]; set => this[nameof(DefaultAlignmentsIncluded)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool DefaultFeatureLinesIncluded { get => (bool)this[nameof(DefaultFeatureLinesIncluded)]; set => this[nameof(DefaultFeatureLinesIncluded)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool DefaultProfilesIncluded { get => (bool)this[nameof(DefaultProfilesIncluded)]; set => this[nameof(DefaultProfilesIncluded)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool DefaultSurveyFiguresIncluded { get => (bool)this[nameof(DefaultSurveyFiguresIncluded)]; set => this[nameof(DefaultSurveyFiguresIncluded)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool Default3DPolylinesIncluded { get => (bool)this[nameof(Default3DPolylinesIncluded)]; set => this[nameof(Default3DPolylinesIncluded)] = value; }
    }
}
