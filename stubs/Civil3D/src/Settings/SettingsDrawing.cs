// Stand-in for Autodesk.Civil.Settings.SettingsDrawing: a drawing's own settings.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Settings
{
    public partial class SettingsDrawing
    {
        private readonly Database database;

        internal SettingsDrawing(Database database) { this.database = database; }

        public SettingsUnitZone UnitZoneSettings => new SettingsUnitZone(database);
    }
}
