// Part of the stand-in for Autodesk.Civil.ApplicationServices.CivilDocument: its settings and styles.
namespace Autodesk.Civil.ApplicationServices
{
    public partial class CivilDocument
    {
        public Settings.SettingsRoot Settings => new Settings.SettingsRoot(Database);
    }
}
