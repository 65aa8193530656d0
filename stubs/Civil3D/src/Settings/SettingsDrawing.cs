// Stand-in for Autodesk.Civil.Settings.SettingsDrawing: a drawing's own settings, kept in the drawing as an object of
// its own: its ambient settings (how volumes, areas and distances show), and its units (from the drawing's INSUNITS).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Settings
{
    public partial class SettingsDrawing : DBObject
    {
        private Database database => Database;

        public SettingsUnitZone UnitZoneSettings => new SettingsUnitZone(database);
        public SettingsAmbient AmbientSettings { get; set; } = new SettingsAmbient();
    }
}
