// Stand-in for Revit's Autodesk.Revit.DB.PlanViewPlane: a plane of a plan view range.
namespace Autodesk.Revit.DB
{
    public enum PlanViewPlane
    {
        TopClipPlane,
        CutPlane,
        BottomClipPlane,
        ViewDepthPlane
    }
}
