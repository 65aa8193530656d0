// Stand-in for Revit's Autodesk.Revit.DB.ModelPathUtils: conversions between model paths and file paths.
namespace Autodesk.Revit.DB
{
    public static partial class ModelPathUtils
    {
        public static ModelPath ConvertUserVisiblePathToModelPath(string path) => new ModelPath(path);

        public static string ConvertModelPathToUserVisiblePath(ModelPath path) => path?.UserVisiblePath;
        /// <summary>The path of a cloud model: its region's project and model ids.</summary>
        public static ModelPath ConvertCloudGUIDsToCloudPath(System.Guid projectGuid, System.Guid modelGuid) => new ModelPath("BIM 360://" + projectGuid + "/" + modelGuid);
    }
}
