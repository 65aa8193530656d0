// Stand-in for Revit's Autodesk.Revit.DB.GroupTypeId (member OccupantFlowAnalyzer calls): the id of no group.
namespace Autodesk.Revit.DB
{
    public static partial class GroupTypeId
    {
        public static ForgeTypeId Invalid => new ForgeTypeId();
    }
}
