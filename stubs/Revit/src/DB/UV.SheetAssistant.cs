// Stand-in for Revit's Autodesk.Revit.DB.UV (members SheetAssistant calls): adding two and dividing by a number.
namespace Autodesk.Revit.DB
{
    public partial class UV
    {
        public static UV operator +(UV left, UV right) => new UV(left.U + right.U, left.V + right.V);

        public static UV operator /(UV left, double value) => new UV(left.U / value, left.V / value);
    }
}
