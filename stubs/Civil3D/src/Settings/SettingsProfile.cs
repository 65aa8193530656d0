// Stand-in for Autodesk.Civil.Settings.SettingsProfile: the style and label set new profiles take by default (none
// named until set).
namespace Autodesk.Civil.Settings
{
    public class SettingsProfile : SettingsAmbient
    {
        public SettingsStyle StyleSettings { get; } = new SettingsStyle();

        public class SettingsStyle
        {
            public Property<string> ProfileStyle { get; } = new Property<string>();
            public Property<string> ProfileLabelSet { get; } = new Property<string>();
        }
    }
}
