// Stand-in for Revit's Autodesk.Revit.DB.Outline (members the sheet copier calls): its diagonal and scaling it about its centre.
namespace Autodesk.Revit.DB
{
    public partial class Outline
    {
        public double GetDiagonalLength() => MaximumPoint.DistanceTo(MinimumPoint);

        public bool IsScaleValid(double scale) => scale > 0;

        public void Scale(double scale)
        {
            XYZ centre = MinimumPoint.Add(MaximumPoint).Multiply(0.5);
            MinimumPoint = centre.Add(MinimumPoint.Subtract(centre).Multiply(scale));
            MaximumPoint = centre.Add(MaximumPoint.Subtract(centre).Multiply(scale));
        }
    }
}
