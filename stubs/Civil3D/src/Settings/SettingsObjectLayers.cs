// Stand-in for Autodesk.Civil.Settings.SettingsObjectLayers: the layer each kind of Civil object is made on. The
// stand-in keeps it as an object of the drawing ("$type": "SettingsObjectLayers", "Layers": [ ... ]); a kind it
// does not list is made on layer 0, unmodified.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Civil.Settings
{
    public class SettingsObjectLayers : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public List<SettingsObjectLayer> Layers { get; set; } = new List<SettingsObjectLayer>();

        public SettingsObjectLayer GetObjectLayerSetting(SettingsObjectLayerType objectType)
        {
            Database?.Touch(this);
            var setting = Layers.FirstOrDefault(l => l.ObjectType == objectType);
            if (setting == null) Layers.Add(setting = new SettingsObjectLayer { ObjectType = objectType });
            setting.Db = Database;
            return setting;
        }
    }
}
