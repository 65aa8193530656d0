// Stand-in for Revit's Autodesk.Revit.DB.XYZ (members SheetAssistant calls): the arithmetic operators.
namespace Autodesk.Revit.DB
{
    public partial class XYZ
    {
        public static XYZ operator +(XYZ left, XYZ right) => left.Add(right);

        public static XYZ operator *(XYZ left, double value) => left.Multiply(value);

        public static XYZ operator /(XYZ left, double value) => left.Divide(value);
    }
}
