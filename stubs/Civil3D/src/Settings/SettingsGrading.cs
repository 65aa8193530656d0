// Stand-in for Autodesk.Civil.Settings.SettingsGrading: the grading settings, ambient settings (their station format
// among them) with the default feature line style's name.
namespace Autodesk.Civil.Settings
{
    public class SettingsGrading : SettingsAmbient
    {
        public SettingsStyle Styles { get; } = new SettingsStyle();

        public class SettingsStyle
        {
            public Property<string> FeatureLineStyle { get; } = new Property<string>("Standard");
        }
    }
}
