// Stand-in for Autodesk.AutoCAD.DatabaseServices.Line: a line's parameter is its distance from the start (LabelGenie).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Line
    {
        public double GetParameterAtDistance(double distance) => distance;
    }
}
