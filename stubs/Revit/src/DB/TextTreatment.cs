// Stand-in for Revit's Autodesk.Revit.DB.TextTreatment: how text is written in a DWG/DXF export.
namespace Autodesk.Revit.DB
{
    public enum TextTreatment { Exact, Approximate }
}
