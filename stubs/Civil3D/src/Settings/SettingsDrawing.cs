// Stand-in for Autodesk.Civil.Settings.SettingsDrawing: the drawing's unit and ambient settings.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Settings
{
    public class SettingsDrawing : DBObject
    {
        public SettingsUnitZone UnitZoneSettings { get; set; } = new SettingsUnitZone();
        public SettingsAmbient AmbientSettings { get; set; } = new SettingsAmbient();
    }
}
