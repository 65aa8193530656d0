// Stand-in for Revit's Autodesk.Revit.DB.BoundingBoxUV: a box in two dimensions, such as a view's outline.
namespace Autodesk.Revit.DB
{
    public class BoundingBoxUV
    {
        public BoundingBoxUV(double minU, double minV, double maxU, double maxV)
        {
            Min = new UV(minU, minV);
            Max = new UV(maxU, maxV);
        }

        public UV Min { get; set; }

        public UV Max { get; set; }
    }
}
