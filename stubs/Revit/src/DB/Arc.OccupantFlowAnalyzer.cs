// Stand-in for Revit's Autodesk.Revit.DB.Arc (member OccupantFlowAnalyzer calls): an arc from its centre and axes.
namespace Autodesk.Revit.DB
{
    public partial class Arc
    {
        public static Arc Create(XYZ center, double radius, double startAngle, double endAngle, XYZ xAxis, XYZ yAxis)
        {
            if (radius <= 0) throw new Exceptions.ArgumentException("The radius must be positive.");
            if (endAngle <= startAngle) throw new Exceptions.ArgumentException("The end angle must be greater than the start angle.");
            return new Arc(center, radius, xAxis.Normalize(), yAxis.Normalize(), startAngle, endAngle);
        }
    }
}
