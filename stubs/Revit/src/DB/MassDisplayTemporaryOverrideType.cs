// Stand-in for Revit's Autodesk.Revit.DB.MassDisplayTemporaryOverrideType: whether masses show in every view for the session.
namespace Autodesk.Revit.DB
{
    public enum MassDisplayTemporaryOverrideType
    {
        NoOverride,
        ShowMassFormAndFloors
    }
}
