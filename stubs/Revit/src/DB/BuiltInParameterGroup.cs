// Stand-in for Revit's Autodesk.Revit.DB.BuiltInParameterGroup: the group a parameter is listed in.
namespace Autodesk.Revit.DB
{
    public enum BuiltInParameterGroup
    {
        INVALID = -1,
        PG_GRAPHICS = -5000125
    }
}
