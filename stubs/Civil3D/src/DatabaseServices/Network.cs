// Stand-in for Autodesk.Civil.DatabaseServices.Network (a pipe network: its parts point at it).
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Network : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        public string Name { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;

        public ObjectIdCollection GetPipeIds() =>
            new ObjectIdCollection(CivilData.Objects<Pipe>(Database).Where(p => p.NetworkId == ObjectId).Select(p => p.ObjectId).ToArray());

        public ObjectIdCollection GetStructureIds() =>
            new ObjectIdCollection(CivilData.Objects<Structure>(Database).Where(p => p.NetworkId == ObjectId).Select(p => p.ObjectId).ToArray());
    }
}
