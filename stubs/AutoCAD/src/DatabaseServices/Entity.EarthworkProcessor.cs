// Part of the stand-in for Autodesk.AutoCAD.DatabaseServices.Entity (no AutoCAD counterpart): the vertices of an
// outline, as the stand-in's OFFSET command reads and writes them (null for an entity that has none).
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class Entity
    {
        protected internal virtual List<Point3d> OffsetVertices() => null;

        protected internal virtual void SetOffsetVertices(List<Point3d> vertices) { }
    }
}
