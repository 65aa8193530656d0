// Stand-in for Revit's Autodesk.Revit.DB.ParametersOrder: the order FamilyManager.SortParameters sorts in.
namespace Autodesk.Revit.DB
{
    public enum ParametersOrder
    {
        Ascending = 0,
        Descending = 1
    }
}
