// Stand-in for Revit's Autodesk.Revit.DB.ParameterTypeId: the ids of the base point and viewport parameters.
namespace Autodesk.Revit.DB
{
    public static partial class ParameterTypeId
    {
        public static ForgeTypeId BasepointEastwestParam => new ForgeTypeId("autodesk.revit.parameter:basepointEastwestParam-1.0.0");

        public static ForgeTypeId BasepointNorthsouthParam => new ForgeTypeId("autodesk.revit.parameter:basepointNorthsouthParam-1.0.0");

        public static ForgeTypeId BasepointElevationParam => new ForgeTypeId("autodesk.revit.parameter:basepointElevationParam-1.0.0");

        public static ForgeTypeId ViewportDetailNumber => new ForgeTypeId("autodesk.revit.parameter:viewportDetailNumber-1.0.0");

        public static ForgeTypeId ViewportViewName => new ForgeTypeId("autodesk.revit.parameter:viewportViewName-1.0.0");
    }
}
