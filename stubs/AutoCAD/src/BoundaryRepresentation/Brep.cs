// Stand-in for Autodesk.AutoCAD.BoundaryRepresentation.Brep: the boundary of an entity, from the points its type
// reports as its outline.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.BoundaryRepresentation
{
    public class Brep : BrepEntity
    {
        private readonly List<Point3d> _outline;

        public Brep(Entity entity) { _outline = entity.ExtentsPoints().ToList(); }

        protected override IList<Point3d> Outline => _outline;
    }
}
