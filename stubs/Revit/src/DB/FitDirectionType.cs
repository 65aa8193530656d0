// Stand-in for Revit's Autodesk.Revit.DB.FitDirectionType: the direction an exported image is fitted in (the values used).
namespace Autodesk.Revit.DB
{
    public enum FitDirectionType
    {
        Horizontal
    }
}
