// Stand-in for Autodesk.Civil.Settings.SettingsDrawing: the drawing settings, its object layers.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.Civil.Settings
{
    public class SettingsDrawing
    {
        private readonly Database _db;

        internal SettingsDrawing(Database db) { _db = db; }

        /// <summary>The drawing's object layer settings (kept in the drawing; made on first use).</summary>
        public SettingsObjectLayers ObjectLayerSettings
        {
            get
            {
                var settings = CivilData.Objects<SettingsObjectLayers>(_db).FirstOrDefault();
                if (settings == null) _db.AddObject(settings = new SettingsObjectLayers(), ObjectId.Null);
                return settings;
            }
        }
    }
}
