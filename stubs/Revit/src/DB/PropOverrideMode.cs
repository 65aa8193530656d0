// Stand-in for Revit's Autodesk.Revit.DB.PropOverrideMode: how overridden graphics are written in a CAD export.
namespace Autodesk.Revit.DB
{
    public enum PropOverrideMode { ByEntity, ByLayer, NewLayer }
}
