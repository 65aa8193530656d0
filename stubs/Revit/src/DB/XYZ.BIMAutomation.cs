// Stand-in for Revit's Autodesk.Revit.DB.XYZ (members the sheet copier calls): sum and division.
namespace Autodesk.Revit.DB
{
    public partial class XYZ
    {
        public static XYZ operator +(XYZ left, XYZ right) => left.Add(right);

        public static XYZ operator /(XYZ xyz, double value) => xyz.Divide(value);
    }
}
