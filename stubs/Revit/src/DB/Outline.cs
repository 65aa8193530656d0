// Stand-in for Revit's Autodesk.Revit.DB.Outline: an axis-aligned box given by its two corners.
namespace Autodesk.Revit.DB
{
    public class Outline
    {
        public Outline(XYZ minimumPoint, XYZ maximumPoint)
        {
            MinimumPoint = minimumPoint;
            MaximumPoint = maximumPoint;
        }

        public XYZ MinimumPoint { get; set; }

        public XYZ MaximumPoint { get; set; }

        public double GetDiagonalLength() => MaximumPoint.DistanceTo(MinimumPoint);

        public bool IsScaleValid(double scale) => scale > 0;

        /// <summary>Scales the box about its centre.</summary>
        public void Scale(double scale)
        {
            XYZ centre = MinimumPoint.Add(MaximumPoint).Multiply(0.5);
            MinimumPoint = centre.Add(MinimumPoint.Subtract(centre).Multiply(scale));
            MaximumPoint = centre.Add(MaximumPoint.Subtract(centre).Multiply(scale));
        }
    }
}
