// Stand-in for Revit's Autodesk.Revit.DB.GroupTypeId: the ids of parameter groups (those called).
namespace Autodesk.Revit.DB
{
    public static partial class GroupTypeId
    {
        public static ForgeTypeId Data => new ForgeTypeId("autodesk.parameter.group:data-1.0.0");
        public static ForgeTypeId IdentityData => new ForgeTypeId("autodesk.parameter.group:identityData-1.0.0");
    }
}
