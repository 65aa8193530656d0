// Stand-in for Autodesk.Civil.Settings.SettingsDrawing: its object layers.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil.DatabaseServices;

namespace Autodesk.Civil.Settings
{
    public partial class SettingsDrawing
    {
        /// <summary>The drawing's object layer settings (kept in the drawing; made on first use).</summary>
        public SettingsObjectLayers ObjectLayerSettings
        {
            get
            {
                var settings = CivilData.Objects<SettingsObjectLayers>(database).FirstOrDefault();
                if (settings == null) database.AddObject(settings = new SettingsObjectLayers(), ObjectId.Null);
                return settings;
            }
        }
    }
}
