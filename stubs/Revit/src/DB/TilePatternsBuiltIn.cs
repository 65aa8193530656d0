// Stand-in for Revit's Autodesk.Revit.DB.TilePatternsBuiltIn: the tile patterns of curtain panel families (the stand-in names one).
namespace Autodesk.Revit.DB
{
    public enum TilePatternsBuiltIn
    {
        Rectangle
    }
}
