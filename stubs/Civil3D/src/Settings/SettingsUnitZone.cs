// Stand-in for Autodesk.Civil.Settings.SettingsUnitZone: the drawing's units.
namespace Autodesk.Civil.Settings
{
    public class SettingsUnitZone
    {
        public DrawingUnitType DrawingUnits { get; set; } = DrawingUnitType.Feet;
    }
}
