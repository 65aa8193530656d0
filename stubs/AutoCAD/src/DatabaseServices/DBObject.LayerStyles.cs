// Stand-in for Autodesk.AutoCAD.DatabaseServices.DBObject: its COM counterpart.
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class DBObject
    {
        /// <summary>The object's COM counterpart (stand-in: an object carrying its id).</summary>
        [JsonIgnore]
        public virtual object AcadObject => new Interop.Common.AcadObject(ObjectId);
    }
}
