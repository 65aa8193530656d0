// Stand-in for Revit's Autodesk.Revit.DB.NavisworksExportScope: what a Navisworks export covers.
namespace Autodesk.Revit.DB
{
    public enum NavisworksExportScope { Model, View, SelectedElements }
}
