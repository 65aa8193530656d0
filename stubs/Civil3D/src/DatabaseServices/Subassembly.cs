// Stand-in for Autodesk.Civil.DatabaseServices.Subassembly: a named part of an assembly, on the left or
// right of it (or on no side).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    [Autodesk.AutoCAD.Runtime.DxfName("AECC_SUBASSEMBLY")]
    public class Subassembly : Entity
    {
        public ObjectId AssemblyId { get; set; }
        public bool HasSide { get; set; }
        public SubassemblySideType Side { get; set; }
    }
}
