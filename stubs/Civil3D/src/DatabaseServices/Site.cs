// Stand-in for Autodesk.Civil.DatabaseServices.Site: a named site holding parcels.
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Site : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public string Name { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;

        public ObjectIdCollection GetParcelIds() =>
            new ObjectIdCollection(CivilData.Objects<Parcel>(Database).Where(p => p.SiteId == ObjectId).Select(p => p.ObjectId).ToArray());

        [JsonIgnore] public object AcadObject => new Autodesk.AutoCAD.Interop.Common.AcadObject(ObjectId);
    }
}
