// Stand-in for Autodesk.Civil.DatabaseServices.VolumeSurfaceProperties: the surfaces a volume surface compares.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Civil.DatabaseServices
{
    public class VolumeSurfaceProperties
    {
        internal VolumeSurfaceProperties(ObjectId baseSurface, ObjectId comparisonSurface)
        {
            BaseSurface = baseSurface;
            ComparisonSurface = comparisonSurface;
        }

        public ObjectId BaseSurface { get; }
        public ObjectId ComparisonSurface { get; }
    }
}
