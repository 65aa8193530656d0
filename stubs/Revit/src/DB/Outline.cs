// Stand-in for Revit's Autodesk.Revit.DB.Outline: a box given by its two corners.
namespace Autodesk.Revit.DB
{
    public partial class Outline
    {
        public Outline(XYZ minimumPoint, XYZ maximumPoint)
        {
            MinimumPoint = minimumPoint;
            MaximumPoint = maximumPoint;
        }

        public XYZ MinimumPoint { get; set; }

        public XYZ MaximumPoint { get; set; }
    }
}
