// Stand-in for Revit's Autodesk.Revit.DB.ModelPath: the path of a model file.
namespace Autodesk.Revit.DB
{
    public partial class ModelPath
    {
        internal ModelPath(string path) { UserVisiblePath = path; }

        internal string UserVisiblePath { get; }

        public bool Empty => string.IsNullOrEmpty(UserVisiblePath);
    }
}
