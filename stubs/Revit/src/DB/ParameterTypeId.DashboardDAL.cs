// Stand-in for Revit's Autodesk.Revit.DB.ParameterTypeId (ids the dashboard DAL reads): view templates, levels,
// a group's parent and a revision cloud's revision.
namespace Autodesk.Revit.DB
{
    public static partial class ParameterTypeId
    {
        public static ForgeTypeId ViewTemplate => new ForgeTypeId("autodesk.revit.parameter:viewTemplate-1.0.0");

        public static ForgeTypeId ViewTemplateForSchedule => new ForgeTypeId("autodesk.revit.parameter:viewTemplateForSchedule-1.0.0");

        public static ForgeTypeId LevelParam => new ForgeTypeId("autodesk.revit.parameter:levelParam-1.0.0");

        public static ForgeTypeId GroupAttachedParentName => new ForgeTypeId("autodesk.revit.parameter:groupAttachedParentName-1.0.0");

        public static ForgeTypeId RevisionCloudRevision => new ForgeTypeId("autodesk.revit.parameter:revisionCloudRevision-1.0.0");
    }
}
