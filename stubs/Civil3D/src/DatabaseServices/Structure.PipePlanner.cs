// Stand-in for Autodesk.Civil.DatabaseServices.Structure (members PipePlanner calls): its position and rotation, and the
// pipes that flow into it (their end meets it) and out of it (their start meets it).
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public partial class Structure
    {
        [JsonIgnore] public Point3d Position { get => Location; set => Location = value; }

        public double Rotation { get; set; }

        public ObjectId GetConnectedPipe(int index) => get_ConnectedPipe(index);

        public bool IsConnectedPipeFlowingIn(int index) => ConnectedPipes()[index].EndStructureId == ObjectId;

        public bool IsConnectedPipeFlowingOut(int index) => ConnectedPipes()[index].StartStructureId == ObjectId;

        [JsonIgnore] public IEnumerable<ObjectId> InflowPipeIds => ConnectedPipes().Where(p => p.EndStructureId == ObjectId).Select(p => p.ObjectId).ToList();

        [JsonIgnore] public IEnumerable<ObjectId> OutflowPipeIds => ConnectedPipes().Where(p => p.StartStructureId == ObjectId).Select(p => p.ObjectId).ToList();
    }
}
