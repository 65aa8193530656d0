// Stand-in for Autodesk.AutoCAD.GraphicsInterface.Drawable (members PipeDesigner calls): the id of the drawn object.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.GraphicsInterface
{
    public abstract partial class Drawable
    {
        [Newtonsoft.Json.JsonIgnore]
        public ObjectId Id => this is DBObject o ? o.ObjectId : ObjectId.Null;
    }
}
