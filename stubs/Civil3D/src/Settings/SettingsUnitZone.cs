// Stand-in for Autodesk.Civil.Settings.SettingsUnitZone: the drawing's units, from its INSUNITS (2 feet, otherwise meters).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Settings
{
    public class SettingsUnitZone
    {
        private readonly Database database;

        internal SettingsUnitZone(Database database) { this.database = database; }

        public DrawingUnitType DrawingUnits => database.Insunits == 2 ? DrawingUnitType.Feet : DrawingUnitType.Meters;
    }
}
