// Part of the stand-in for Autodesk.Civil.SettingsObjectLayer: the id of its layer in the drawing (null when the
// drawing has no layer of that name).
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;

namespace Autodesk.Civil.Settings
{
    public partial class SettingsObjectLayer
    {
        [JsonIgnore] internal Database Db;

        [JsonIgnore]
        public ObjectId LayerId
        {
            get
            {
                var layers = (LayerTable)Db.LayerTableId.GetObject(OpenMode.ForRead);
                return layers.Has(LayerName) ? layers[LayerName] : ObjectId.Null;
            }
        }
    }
}
