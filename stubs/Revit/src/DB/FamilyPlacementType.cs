// Stand-in for Revit's Autodesk.Revit.DB.FamilyPlacementType: how the instances of a family are placed.
namespace Autodesk.Revit.DB
{
    public enum FamilyPlacementType
    {
        Invalid,
        OneLevelBased,
        ViewBased,
        CurveBased,
        CurveBasedDetail
    }
}
