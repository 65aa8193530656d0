// Stand-in for Autodesk.Civil.Settings.SettingsGrading: the grading settings (their station format and the default
// feature line style's name).
namespace Autodesk.Civil.Settings
{
    public class SettingsGrading
    {
        public SettingsStation Station { get; } = new SettingsStation();

        public SettingsStyle Styles { get; } = new SettingsStyle();

        public class SettingsStyle
        {
            public Property<string> FeatureLineStyle { get; } = new Property<string>("Standard");
        }
    }
}
