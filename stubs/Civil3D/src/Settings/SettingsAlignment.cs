// Stand-in for Autodesk.Civil.Settings.SettingsAlignment: the styles and label set new alignments take by default
// and their default design check set (none named until set); the alignment settings carry ambient settings of their
// own (PipePlanner reads their area unit).
namespace Autodesk.Civil.Settings
{
    public class SettingsAlignment : SettingsAmbient
    {
        public SettingsStyle StyleSettings { get; } = new SettingsStyle();
        public SettingsCriteriaBasedDesignOptions CriteriaBasedDesignOptions { get; } = new SettingsCriteriaBasedDesignOptions();

        public class SettingsStyle
        {
            public Property<string> AlignmentStyle { get; } = new Property<string>();
            public Property<string> AlignmentLabelSet { get; } = new Property<string>();
        }

        public class SettingsCriteriaBasedDesignOptions
        {
            public Property<string> DefaultDesignCheckSet { get; } = new Property<string>();
        }
    }
}
