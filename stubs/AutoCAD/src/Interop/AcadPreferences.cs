// Stand-in for Autodesk.AutoCAD.Interop.AcadPreferences (the COM options object): its file locations and profiles.
namespace Autodesk.AutoCAD.Interop
{
    public class AcadPreferences
    {
        public AcadPreferencesFiles Files { get; } = new AcadPreferencesFiles();
        public AcadPreferencesProfiles Profiles { get; } = new AcadPreferencesProfiles();
    }
}
