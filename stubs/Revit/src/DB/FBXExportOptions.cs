// Stand-in for Revit's Autodesk.Revit.DB.FBXExportOptions: the options of an FBX export.
namespace Autodesk.Revit.DB
{
    public class FBXExportOptions
    {
        public bool StopOnError { get; set; }
        public bool WithoutBoundaryEdges { get; set; }
        public bool UseLevelsOfDetail { get; set; }
        public int LevelsOfDetailValue { get; set; }
    }
}
