// Stand-in for Autodesk.Civil.Settings.SettingsRoot: a drawing's Civil settings.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Settings
{
    public class SettingsRoot
    {
        internal SettingsRoot(Database db) { DrawingSettings = new SettingsDrawing(db); }

        public SettingsDrawing DrawingSettings { get; }
    }
}
