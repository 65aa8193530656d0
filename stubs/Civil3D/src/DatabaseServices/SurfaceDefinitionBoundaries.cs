// Stand-in for Autodesk.Civil.DatabaseServices.SurfaceDefinitionBoundaries: a TIN surface's boundaries, each an
// operation of the surface (SurfaceOperationAddBoundary) whose outline is a closed curve's vertices. A data clip boundary
// keeps the data that operations after it add inside its outline when the surface is rebuilt.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.Civil.DatabaseServices
{
    public class SurfaceDefinitionBoundaries
    {
        private readonly TinSurface _surface;

        internal SurfaceDefinitionBoundaries(TinSurface surface) { _surface = surface; }

        public int Count => Boundaries.Count;

        public SurfaceOperationAddBoundary this[int index] => Boundaries[index];

        public void AddBoundaries(ObjectIdCollection boundaryEntities, double midOrdinateDistance, SurfaceBoundaryType boundaryType, bool useNonDestructiveBreakline)
        {
            _surface.Database?.Touch(_surface);
            _surface.KeepOwnPoints();
            foreach (ObjectId id in boundaryEntities)
            {
                var outline = ((Curve)id.GetObject(OpenMode.ForRead)).PathPoints().ToList();
                _surface.Operations.Add(new SurfaceOperationAddBoundary { BoundaryType = boundaryType, Points = outline });
            }
        }

        private List<SurfaceOperationAddBoundary> Boundaries => _surface.Operations.Items.OfType<SurfaceOperationAddBoundary>().ToList();

        /// <summary>Whether the point lies inside the outline in plan (even-odd rule).</summary>
        internal static bool Inside(IList<Point3d> outline, Point3d p)
        {
            bool inside = false;
            for (int i = 0, j = outline.Count - 1; i < outline.Count; j = i++)
            {
                Point3d a = outline[i], b = outline[j];
                if ((a.Y > p.Y) != (b.Y > p.Y) && p.X < (b.X - a.X) * (p.Y - a.Y) / (b.Y - a.Y) + a.X) inside = !inside;
            }
            return inside;
        }
    }
}
