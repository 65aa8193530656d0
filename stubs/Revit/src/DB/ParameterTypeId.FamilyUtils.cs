// Stand-in for Revit's Autodesk.Revit.DB.ParameterTypeId (the built-in family parameters the family utilities set).
namespace Autodesk.Revit.DB
{
    public static partial class ParameterTypeId
    {
        public static ForgeTypeId DatumPlaneDefinesWallClosure => new ForgeTypeId("autodesk.revit.parameter:datumPlaneDefinesWallClosure-1.0.0");
        public static ForgeTypeId FamilyHostingBehavior => new ForgeTypeId("autodesk.revit.parameter:familyHostingBehavior-1.0.0");
        public static ForgeTypeId TypeWallClosure => new ForgeTypeId("autodesk.revit.parameter:typeWallClosure-1.0.0");
    }
}
