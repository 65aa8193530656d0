// Stand-in for Autodesk.Civil.DatabaseServices.SurfaceDefinitionBreaklines: adding breaklines to a TIN
// surface puts the vertices of each curve into the surface's points (the spacing, weeding and
// mid-ordinate values are not used: the stand-in's curves are straight segments).
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public class SurfaceDefinitionBreaklines
    {
        private readonly TinSurface _surface;

        internal SurfaceDefinitionBreaklines(TinSurface surface) { _surface = surface; }

        public void AddStandardBreaklines(ObjectIdCollection entities, double maximumDistance, double weedingDistance, double weedingAngle, double midOrdinateDistance)
        {
            _surface.Database?.Touch(_surface);
            foreach (ObjectId id in entities)
                _surface.Points.AddRange(((Curve)id.GetObject(OpenMode.ForRead)).PathPoints());
        }
    }
}
