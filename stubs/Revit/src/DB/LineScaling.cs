// Stand-in for Revit's Autodesk.Revit.DB.LineScaling: how line types are scaled in a DWG/DXF export.
namespace Autodesk.Revit.DB
{
    public enum LineScaling { ViewScale, ModelSpace, PaperSpace }
}
