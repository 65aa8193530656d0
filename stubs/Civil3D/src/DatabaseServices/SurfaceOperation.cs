// Stand-in for Autodesk.Civil.DatabaseServices.SurfaceOperation: one step of a TIN surface's definition (a pasted
// surface, or vertices raised by an amount).
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public class SurfaceOperation
    {
        internal const string Paste = "PasteSurface";
        internal const string Raise = "RaiseVertices";

        public string Kind { get; set; }
        public ObjectId SurfaceId { get; set; }
        public List<Point3d> Points { get; set; }
        public double Amount { get; set; }
    }
}
