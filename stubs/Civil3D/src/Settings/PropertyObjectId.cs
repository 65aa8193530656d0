// Stand-in for Autodesk.Civil.Settings.PropertyObjectId: a setting that holds an object id (a default style).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.Settings
{
    public class PropertyObjectId : Property<ObjectId>
    {
    }
}
