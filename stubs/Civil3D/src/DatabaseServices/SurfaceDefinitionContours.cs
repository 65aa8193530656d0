// Stand-in for Autodesk.Civil.DatabaseServices.SurfaceDefinitionContours: the contour lines a surface was given.
using System.Collections.Generic;

namespace Autodesk.Civil.DatabaseServices
{
    public class SurfaceDefinitionContours
    {
        private readonly List<SurfaceOperationAddContour> _contours;

        internal SurfaceDefinitionContours(List<SurfaceOperationAddContour> contours) { _contours = contours; }

        public int Count => _contours.Count;
        public SurfaceOperationAddContour this[int index] => _contours[index];
    }
}
