// Stand-in for Revit's Autodesk.Revit.DB.PrintRange: what a print covers.
namespace Autodesk.Revit.DB
{
    public enum PrintRange { Current, Visible, Select }
}
