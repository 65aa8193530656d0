// Stand-in for Revit's Autodesk.Revit.DB.WorksharingUtils: worksharing operations on model files.
using System.Collections.Generic;
using System.IO;

namespace Autodesk.Revit.DB
{
    public static partial class WorksharingUtils
    {
        /// <summary>Makes a local copy of a central model.</summary>
        public static void CreateNewLocal(ModelPath sourcePath, ModelPath targetPath)
        {
            File.Copy(ModelPathUtils.ConvertModelPathToUserVisiblePath(sourcePath), ModelPathUtils.ConvertModelPathToUserVisiblePath(targetPath), true);
        }

        /// <summary>The worksets listed in a model file, read without opening it.</summary>
        public static IList<WorksetPreview> GetUserWorksetInfo(ModelPath path)
        {
            return Document.Open(ModelPathUtils.ConvertModelPathToUserVisiblePath(path), null).Worksets;
        }
    }
}
