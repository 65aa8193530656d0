/*
 * Grows a Revit bounding box in place, one axis at a time, so that it covers a point or another
 * box; for example, Min (0,0,0) with p (-2,5,1) becomes Min (-2,0,0).
 */
using Autodesk.Revit.DB;
using static System.Math;

namespace TELBEZO.RET.InvisibilityAdvisor
{
    public static class BoundingBoxXyzExtensionMethods
    {
        public static void ExpandToContain(this BoundingBoxXYZ bb, XYZ p)
        {
            bb.Min = new XYZ(Min(bb.Min.X, p.X), Min(bb.Min.Y, p.Y), Min(bb.Min.Z, p.Z));
            bb.Max = new XYZ(Max(bb.Max.X, p.X), Max(bb.Max.Y, p.Y), Max(bb.Max.Z, p.Z));
        }

        public static void ExpandToContain(this BoundingBoxXYZ bb, BoundingBoxXYZ other)
        {
            bb.ExpandToContain(other.Min);
            bb.ExpandToContain(other.Max);
        }
    }
}
