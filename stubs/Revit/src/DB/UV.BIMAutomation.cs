// Stand-in for Revit's Autodesk.Revit.DB.UV (members the sheet copier calls): sum and division.
namespace Autodesk.Revit.DB
{
    public partial class UV
    {
        public static UV operator +(UV left, UV right) => new UV(left.U + right.U, left.V + right.V);

        public static UV operator /(UV uv, double value) => new UV(uv.U / value, uv.V / value);
    }
}
