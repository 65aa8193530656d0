// Stand-in for Revit's Autodesk.Revit.DB.ModelPathUtils (members the BIM Automation API calls): the path of a cloud
// model, which the stand-in keeps in Revit's local cache of cloud models (see Document.BIMAutomation.cs).
using System;
using System.IO;

namespace Autodesk.Revit.DB
{
    public static partial class ModelPathUtils
    {
        public static ModelPath ConvertCloudGUIDsToCloudPath(string region, Guid projectGuid, Guid modelGuid)
        {
            if (string.IsNullOrWhiteSpace(region)) throw new Exceptions.ArgumentException("The region is empty.");
            string cache = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Autodesk", "Revit", "CollaborationCache");
            return new ModelPath(Path.Combine(cache, region, projectGuid.ToString(), modelGuid + ".json"), region, projectGuid, modelGuid);
        }
    }
}
