// Part of the stand-in for Autodesk.Civil.Settings.SettingsObjectLayer (members AutoGrader calls): the id of its layer
// in the working drawing (null when the drawing has no layer of that name).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Settings
{
    public partial class SettingsObjectLayer
    {
        public ObjectId LayerId
        {
            get
            {
                var database = HostApplicationServices.WorkingDatabase;
                var layers = (LayerTable)database.LayerTableId.GetObject(OpenMode.ForRead);
                return layers.Has(LayerName) ? layers[LayerName] : ObjectId.Null;
            }
        }
    }
}
