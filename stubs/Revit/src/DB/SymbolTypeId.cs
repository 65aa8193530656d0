// Stand-in for Revit's Autodesk.Revit.DB.SymbolTypeId: the ids of unit symbols (the empty symbol).
namespace Autodesk.Revit.DB
{
    public static class SymbolTypeId
    {
        public static ForgeTypeId Empty => new ForgeTypeId();
    }
}
