// Stand-in for Revit's Autodesk.Revit.DB.NavisworksParameters: which element parameters a Navisworks export writes.
namespace Autodesk.Revit.DB
{
    public enum NavisworksParameters { None, Elements, ElementsAndTypes, All }
}
